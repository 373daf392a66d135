using UnityEngine;

/// <summary>
/// Flags on "FirstPersonCharacter" for the thrown object: grav, its pull, which Coll clears;
/// soundBool, armed by a Wall hit so that the next Ground hit plays the landing sound.
/// </summary>
public class Gravitation : MonoBehaviour
{
	public bool grav;
	public bool soundBool;
}
