using UnityEngine;

/// <summary>
/// The teleport on "FirstPersonCharacter". cursorActivo is true while its pointer is shown.
/// </summary>
public class Teletransporte : MonoBehaviour
{
	public bool cursorActivo;
}
