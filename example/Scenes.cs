// The scenes as their scene files would hold them, built on the engine stand-in in stubs/ for the
// example and the tests.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A cutscene: the "FadeManager" black cover, and the "Cutscene" object with its music and count
	/// blank pages as placeholder art.
	/// </summary>
	public static Texture2D[] Cutscene<T>(int count) where T : MonoBehaviour, new()
	{
		GameObject fader = new GameObject("FadeManager");
		fader.AddComponent<GUITexture>();
		fader.AddComponent<FadeManager>();
		GameObject cutscene = new GameObject("Cutscene");
		cutscene.AddComponent<GUITexture>();
		cutscene.AddComponent<AudioSource>();
		Texture2D[] pages = Enumerable.Range(0, count).Select(i => new Texture2D()).ToArray();
		typeof(T).GetField("pages").SetValue(cutscene.AddComponent<T>(), pages);
		return pages;
	}

	/// <summary>
	/// The elevator: "FPSController", held until the doors open, with "FirstPersonCharacter" and its
	/// menu; the doors at x 0.5 and 1.5; "Canvas"; the hidden "Tutorial" and "LevelOne" texts.
	/// </summary>
	public static Menu Elevator()
	{
		GameObject fps = new GameObject("FPSController");
		fps.AddComponent<CharacterController>().enabled = false;
		GameObject personaje = new GameObject("FirstPersonCharacter");
		personaje.transform.parent = fps.transform;
		Menu menu = personaje.AddComponent<Menu>();
		menu.puertas = new GameObject("elevator").AddComponent<ElevatorDoors>();
		menu.puertas.puertaIzq = new GameObject("PuertaIzq");
		menu.puertas.puertaIzq.transform.position = new Vector3(0.5f, 0, 0);
		menu.puertas.puertaDer = new GameObject("PuertaDer");
		menu.puertas.puertaDer.transform.position = new Vector3(1.5f, 0, 0);
		new GameObject("Canvas");
		foreach(string nombre in new[] { "Tutorial", "LevelOne" })
		{
			GameObject texto = new GameObject(nombre);
			texto.AddComponent<UnityEngine.UI.Text>().enabled = false;
			texto.AddComponent<Collider>().enabled = false;
		}
		return menu;
	}
}
