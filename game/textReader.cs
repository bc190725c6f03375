/*
 * Loads localized dialogue. Awake picks a localization TextAsset from Resources using the
 * languageData preference. Start then parses that asset's Dialogue elements into the
 * inspector-sized dialogues array by their Id attribute and publishes the instance in tr. LoadText
 * and SetDialoguesAll instead rebuild the array from a plain text file, one entry per line.
 * fcGetTextPart and fcGetGameSaveInfo fetch entries and pass them to subtitlesManager.sm for
 * display.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dialogueClass {
	public int id;
	public string text;
	public float duration;
}

[Serializable]
public class textReader : MonoBehaviour {
	public int languageIndex;
	public TextAsset XMLFile;
	public string TextPath;
	public languages language;
	public dialogueClass[] dialogues;
	public int index;
	public string partText;
	[NonSerialized]
	public static textReader tr;
	private string text = " ";
	public string allData = string.Empty;
	public virtual void Awake() 
	{
		languageIndex = PlayerPrefs.GetInt("languageData", 0);
		// Values other than 0, 1 and 2 load nothing and keep whatever XMLFile and language were
		// set in the inspector.
		if (languageIndex == 1) {
			XMLFile = (TextAsset)Resources.Load("Localizations/Czech/czech");
			language = languages.czech;
		}
		if (languageIndex == 0) {
			XMLFile = (TextAsset)Resources.Load("Localizations/English/english");
			language = languages.english;
		}
		if (languageIndex == 2) {
			XMLFile = (TextAsset)Resources.Load("Localizations/Chinese/chinese");
			language = languages.chinese;
		}
	}
	
	public virtual void Start() 
	{
		tr = this;
		if (XMLFile != null) {
			XmlTextReader reader = new XmlTextReader(new StringReader(XMLFile.text));
			// With XmlResolver set to null, the reader does not fetch external DTDs or entities.
			reader.XmlResolver = null;
			while (reader.Read()) {
				if (reader.Name == "Dialogue" && reader.GetAttribute("Id") != null) {
					index = int.Parse(reader.GetAttribute("Id"));
					// Each Id is used directly as an array index, so entries must already exist:
					// Id 5 fills dialogues[5], and the array must be longer than the largest Id.
					dialogues[index].id = index;
					dialogues[index].text = reader.GetAttribute("Text");
					dialogues[index].duration = UnityBuiltins.parseFloat(reader.GetAttribute("Duration"));
				}
			}
		}
	}
	
	public virtual void LoadText() 
	{
		// Starts from an empty array, so the first non-empty line becomes entry 0.
		dialogues = new dialogueClass[0];
		StreamReader stream = new StreamReader(TextPath);
		SetDialoguesAll(stream.ReadToEnd());
		stream.Dispose();
	}
	
	/// <summary>
	/// Keeps the whole text in allData and adds one dialogue per non-empty line, so dialogue i holds
	/// line i.
	/// </summary>
	public virtual void SetDialoguesAll(string _text) 
	{
		allData = _text;
		foreach (string line in allData.Split('\n')) {
			string lineText = line.TrimEnd('\r');
			if (lineText.Length > 0) dialogues = (dialogueClass[])AddTextToArray(dialogues, lineText).ToBuiltin(typeof(dialogueClass));
		}
	}
	
	public virtual UnityScript.Lang.Array AddTextToArray(dialogueClass[] _arr, string _text) 
	{
		UnityScript.Lang.Array arr = new UnityScript.Lang.Array(_arr);
		dialogueClass dia = new dialogueClass();
		dia.text = _text;
		arr.Add(dia);
		return arr;
	}
	
	public virtual void Update() 
	{
	}
	
	public virtual string fcGetTextPart(int _index) 
	{
		partText = dialogues[_index].text;
		// Besides returning the text, this lays it out on screen through alignText, which may
		// start the wrapping coroutine.
		subtitlesManager.sm.alignText(partText);
		return partText;
	}
	
	public virtual void fcGetGameSaveInfo() 
	{
		// Shows entry 20 for three seconds through the subtitle manager, so the loaded text needs
		// at least 21 entries.
		StartCoroutine_Auto(subtitlesManager.sm.fcShowGameSaveText(dialogues[20].text));
	}
	
	public virtual void Main() 
	{
	}
}
