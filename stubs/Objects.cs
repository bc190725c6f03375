// Stand-in for the engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms, with only the members the game and its host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a GameObject can be copied here, and any other Object makes the cast throw. Unity,
		/// by contrast, also clones a component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.toDestroy.Add(obj);
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when a tag not defined in its tag
		/// manager is assigned.
		/// </summary>
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) Engine.Awaken(this);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)c);
			foreach (Transform child in t.children) Collect(child, includeInactive, found);
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (activeInHierarchy) Engine.Awaken(this);
		}

		public bool CompareTag(string value) { return tag == value; }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Engine.Error("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(transform, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Engine.Error("BroadcastMessage " + methodName + " has no receiver on " + name + "!");
		}

		static bool Broadcast(Transform t, string methodName, object value)
		{
			bool received = Engine.Send(t.gameObject, methodName, value);
			foreach (Transform child in t.children.ToArray()) received |= Broadcast(child, methodName, value);
			return received;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear();
			foreach (Component c in components) copy.components.Add(c.CloneFor(copy));
			copy.transform.Attach(parent);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object value) { gameObject.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, value, options); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it runs no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.Call(this, methodName, value) as IEnumerator;
			return routine == null ? null : Engine.StartCoroutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public static void print(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
	}

	// Positions and rotations are kept relative to the parent; a new parent keeps the world pose.
	public class Transform : Component
	{
		Vector3 local;
		Quaternion localTurn = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		internal override Component CloneFor(GameObject owner)
		{
			Transform copy = (Transform)base.CloneFor(owner);
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}

		// Joins a copied child to its copied parent, keeping its local pose.
		internal void Attach(Transform newParent)
		{
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			// No scale enters the world position here, whereas Unity also applies the parents'
			// scale.
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * local; }
			set { local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localTurn : parentTransform.rotation * localTurn; }
			set { localTurn = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}
	}
}
