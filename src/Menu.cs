using UnityEngine;

/// <summary>
/// The elevator's menu on "FirstPersonCharacter". control is the choice (1 tutorial, 2 show the
/// level texts, 3 Nivel2, 4 quit); it is handed to the doors every frame.
/// </summary>
public class Menu : MonoBehaviour
{
	public int control;
	public ElevatorDoors puertas;

	// Update is called once per frame
	void Update()
	{
		puertas.Open(control);
	}
}
