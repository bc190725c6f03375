// Stand-ins for the two image effects the race camera carries (Bloom, CameraMotionBlur): nothing is
// rendered, the game only switches them on and off.
using UnityEngine;

public class Bloom : MonoBehaviour { }

public class CameraMotionBlur : MonoBehaviour { }
