// Plays Unity's part for the game's scripts on the engine stand-in in stubs/: builds each scene and
// runs frames at 60 a second. The argument is the elevator's choice: 1 (the tutorial, when none is
// given), 3 (Nivel2) or 4 (quit).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

int eleccion = args.Length > 0 ? int.Parse(args[0]) : 1;

Texture2D[] pages = Scenes.Cutscene<CutsceneIntro>(4);
GUITexture pantalla = GameObject.Find("Cutscene").GetComponent<GUITexture>();
for(int pagina = -1; SceneManager.GetActiveScene().name != "Elevator"; Host.Frame(1 / 60f))
{
	if(Array.IndexOf(pages, pantalla.texture) != pagina)
	{
		pagina = Array.IndexOf(pages, pantalla.texture);
		Console.WriteLine("Intro: page " + pagina);
	}
}
Console.WriteLine("Scene loaded: Elevator");

Menu menu = Scenes.Elevator();
menu.control = 2;
Host.Frame(1 / 60f);
Console.WriteLine("Level texts shown: " + GameObject.Find("Tutorial").GetComponent<UnityEngine.UI.Text>().enabled);

menu.control = eleccion;
string nivel = eleccion == 1 ? "nivelTutorial" : "Nivel2";
bool cargado = false;
CharacterController fps = GameObject.Find("FPSController").GetComponent<CharacterController>();
for(int frame = 1; !fps.enabled && !Application.quitRequested; frame++)
{
	Host.Frame(1 / 60f);
	if(!cargado && SceneManager.GetSceneByName(nivel).isLoaded)
	{
		cargado = true;
		Console.WriteLine("Scene loaded: " + nivel);
	}
	if(frame % 20 == 0)
	{
		Console.WriteLine($"Doors: left x {menu.puertas.puertaIzq.transform.position.x:0.00}, right x {menu.puertas.puertaDer.transform.position.x:0.00}");
	}
}
Console.WriteLine(Application.quitRequested ? "The game quits." : "The doors are open: the player can move.");
