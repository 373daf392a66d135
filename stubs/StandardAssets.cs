// A plain stand-in of Unity's Standard Assets, so that the game's scripts build and run here: a
// character controller and an image effect, of which the scripts only switch enabled.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour { }
}

namespace UnityStandardAssets.ImageEffects
{
	public class Grayscale : MonoBehaviour { }
}
