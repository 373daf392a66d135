using UnityEngine;

/// <summary>
/// The NPC's own behaviour, enabled while it is not possessed. CheckStatus reads whether it is
/// enabled.
/// </summary>
public class OurAI : MonoBehaviour
{
}
