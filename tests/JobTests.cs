using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The stand-in's world is shared: the tests run one at a time, each from an empty world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of ../shared/jobs.md, then the rules they rest on.
/// </summary>
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test. The objects,
	/// pending coroutines, input axes, quit flag and scene state are all static, and without this
	/// call an earlier test's would leak in.
	/// </summary>
	public JobTests()
	{
		Host.Clear();
	}

	/// <summary>
	/// Each frame is 1/60 s of Time.deltaTime and of coroutine time, so Run(60) is one second.
	/// </summary>
	static void Run(int frames)
	{
		for(int i = 0; i < frames; i++)
		{
			Host.Frame(1 / 60f);
		}
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Plays a cutscene until its next scene loads; each frame's page, volume and mute.
	static List<(int page, float volume, bool mute)> Play<T>(int count, string next) where T : MonoBehaviour, new()
	{
		// The returned array is the one handed to the cutscene, so Array.IndexOf on screen.texture
		// maps the shown texture back to its page number, with -1 for none of them.
		Texture2D[] pages = Scenes.Cutscene<T>(count);
		GUITexture cover = GameObject.Find("FadeManager").GetComponent<GUITexture>();
		GUITexture screen = GameObject.Find("Cutscene").GetComponent<GUITexture>();
		AudioSource music = screen.GetComponent<AudioSource>();
		var frames = new List<(int page, float volume, bool mute)>();
		// A cutscene that never loads next stops at 4000 frames, about 67 s, so the assert after
		// the loop fails instead of the test hanging. LoadScene takes effect in EndFrame, within
		// the same Host.Frame.
		for(int i = 0; i < 4000 && SceneManager.GetActiveScene().name != next; i++)
		{
			Host.Frame(1 / 60f);
			int page = Array.IndexOf(pages, screen.texture);
			// A page changes only while the screen is covered.
			Assert.True(frames.Count == 0 || frames[^1].page == page || cover.color.a > 0.95f);
			frames.Add((page, music.volume, music.mute));
		}
		Assert.Equal(next, SceneManager.GetActiveScene().name);
		// Distinct keeps first appearances in order, so every page from 0 to count-1 must show, in
		// ascending order, with none skipped. A frame with no page (-1) also fails this, but a
		// page shown again later is not caught.
		Assert.Equal(Enumerable.Range(0, count), frames.Select(f => f.page).Distinct());
		return frames;
	}

	[Fact]
	public void Intro_shows_four_pages_then_loads_Elevator()
	{
		Play<CutsceneIntro>(4, "Elevator");
	}

	[Fact]
	public void Cutscene1b_steps_the_music_down_then_loads_Cutscene1()
	{
		// These are the expected volumes by page, so page 2 plays at 0.5 and pages 4 to 6 at 0.1.
		// Page and volume are recorded in the same frame, so each volume change must land on the
		// frame of its page change.
		float[] volumes = { 1, 0.75f, 0.5f, 0.25f, 0.1f, 0.1f, 0.1f };
		foreach(var f in Play<Cutscene1b>(7, "Cutscene1"))
		{
			Assert.Equal(volumes[f.page], f.volume);
			// Mute is expected from page 5 on, one page after the volume first reaches 0.1.
			Assert.Equal(f.page >= 5, f.mute);
		}
	}

	[Fact]
	public void Cutscene1_flags_GameMgr_then_loads_Elevator()
	{
		FromTutorialToNivel2 mgr = Add<FromTutorialToNivel2>("GameMgr");
		Play<Cutscene1>(26, "Elevator");
		Assert.True(mgr.fT2N2);
	}

	[Fact]
	public void Cutscene2_lowers_and_mutes_the_music_then_loads_Elevator()
	{
		foreach(var f in Play<Cutscene2>(9, "Elevator"))
		{
			// The volume is 1 on pages 0 to 3 and 0.25 from page 4, and mute starts at page 5, so
			// lowering and muting fall on different pages.
			Assert.Equal(f.page >= 4 ? 0.25f : 1, f.volume);
			Assert.Equal(f.page >= 5, f.mute);
		}
	}

	[Fact]
	public void Menu_shows_the_level_texts_then_opens_the_doors_onto_the_tutorial()
	{
		Menu menu = Scenes.Elevator();
		new GameObject("Canvas (1)");
		menu.control = 2;
		Run(1);
		// GameObject.Find skips inactive and removed objects, so this holds whether Canvas was
		// destroyed or only deactivated.
		Assert.Null(GameObject.Find("Canvas"));
		foreach(string texto in new[] { "Tutorial", "LevelOne" })
		{
			Assert.True(GameObject.Find(texto).GetComponent<UnityEngine.UI.Text>().enabled);
			Assert.True(GameObject.Find(texto).GetComponent<Collider>().enabled);
		}

		menu.control = 1;
		Run(61);
		Assert.True(SceneManager.GetSceneByName("nivelTutorial").isLoaded);
		Assert.Null(GameObject.Find("Canvas (1)"));
		// With precision 2 both values are rounded to two decimals, so the left door must be
		// within about 0.005 of x 0, halfway from its start at 0.5.
		Assert.Equal(0, menu.puertas.puertaIzq.transform.position.x, 2);
		Assert.False(GameObject.Find("FPSController").GetComponent<CharacterController>().enabled);
		Run(62);
		// After 123 frames, about two seconds, each door has moved one full unit outward and
		// overshot by at most 0.01.
		Assert.InRange(menu.puertas.puertaIzq.transform.position.x, -0.51f, -0.5f);
		Assert.InRange(menu.puertas.puertaDer.transform.position.x, 2.5f, 2.51f);
		Assert.True(GameObject.Find("FPSController").GetComponent<CharacterController>().enabled);

		menu.control = 4;
		Run(1);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Doors_honour_only_the_first_load_and_stop_at_their_limits()
	{
		Menu menu = Scenes.Elevator();
		// Nivel2 is chosen and left for 300 frames, five seconds. Switching to 1 afterwards must
		// load no tutorial and must not move the open doors past their limits.
		menu.control = 3;
		Run(300);
		menu.control = 1;
		Run(60);
		Assert.True(SceneManager.GetSceneByName("Nivel2").isLoaded);
		Assert.False(SceneManager.GetSceneByName("nivelTutorial").isLoaded);
		Assert.InRange(menu.puertas.puertaIzq.transform.position.x, -0.51f, -0.5f);
		Assert.InRange(menu.puertas.puertaDer.transform.position.x, 2.5f, 2.51f);
	}

	[Fact]
	public void GameMgr_survives_the_load_and_points_the_elevator_at_Nivel2()
	{
		FromTutorialToNivel2 mgr = Add<FromTutorialToNivel2>("GameMgr");
		SceneManager.LoadScene("Elevator");
		Run(1);
		// The elevator is built after the load's frame, so its objects belong to the new scene and
		// are not removed by that load.
		Menu menu = Scenes.Elevator();
		new GameObject("Canvas1");
		new GameObject("Instructions");
		Run(1);
		Assert.True(GameObject.Find("GameMgr"));
		mgr.fT2N2 = true;
		Run(1);
		// The bool conversion is false once the object is destroyed, so GameMgr must be gone
		// within one frame of fT2N2 being set.
		Assert.False(mgr);
		Assert.Equal(3, menu.control);
		Assert.Null(GameObject.Find("Canvas1"));
		Assert.Null(GameObject.Find("Instructions"));
	}

	[Fact]
	public void Leaving_the_elevator_fades_the_music_and_drops_the_elevator_once_unseen()
	{
		AudioSource music = Add<AudioSource>("GameMgr");
		Renderer elevator = Add<Renderer>("elevator");
		Gravitation gravitation = Add<Gravitation>("FirstPersonCharacter");
		gravitation.soundBool = true;
		GameObject trigger = new GameObject("Trigger");
		trigger.AddComponent<ElevatorDestr>();
		Run(1);
		// The message is sent after one frame, so ElevatorDestr's Awake and Start have already
		// run.
		trigger.SendMessage("OnTriggerEnter", null);
		Run(60);
		// After 60 frames, one second, the music must be down from 1 to 0.8, to two decimals.
		Assert.Equal(0.8f, music.volume, 2);
		Assert.False(gravitation.soundBool);
		Assert.True(elevator);
		elevator.isVisible = false;
		Run(1);
		Assert.False(elevator);
	}

	[Fact]
	public void Grayer_greys_both_cameras_only_with_TutorialThing()
	{
		Add<GUITexture>("FadeManager").gameObject.AddComponent<FadeManager>();
		Grayer grayer = Add<Grayer>("Grayer");
		Grayscale camera = Add<Grayscale>("ThisCamera");
		Grayscale camera2 = Add<Grayscale>("ThisCamera2");
		camera.enabled = camera2.enabled = false;
		Run(1);
		// With no object named TutorialThing the message leaves the cameras off. Once one exists,
		// the same message turns on both Grayscale effects at once, with no frame in between.
		grayer.gameObject.SendMessage("OnTriggerEnter", null);
		Assert.False(camera.enabled);
		new GameObject("TutorialThing");
		grayer.gameObject.SendMessage("OnTriggerEnter", null);
		Assert.True(camera.enabled);
		Assert.True(camera2.enabled);
	}

	[Fact]
	public void Orbit_camera_turns_by_the_mouse_and_springs_behind_the_player()
	{
		GameObject player = new GameObject("Player");
		CameraMovement camara = Add<CameraMovement>("Camera");
		camara.Player = player;
		Input.SetAxis("Mouse X", 1);
		Run(1);
		Assert.False(Cursor.visible);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// The rate moves by at most accelHor * deltaTime a frame.
		Assert.Equal(5, camara.horizontalSensitivity, 3);
		Run(29);
		Assert.Equal(100, camara.horizontalSensitivity, 3);
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse ScrollWheel", 0.6f);
		Run(1);
		Input.SetAxis("Mouse ScrollWheel", 0);
		// One frame of scroll 0.6, then 600 frames (ten seconds) for the camera to settle before
		// its distance and aim are checked.
		Run(600);
		Assert.Equal(29, camara.distanceToPlayer, 3);
		// behind is where a camera 29 from the player and aimed along its own forward would stand.
		// Matching it to two decimals checks distance and aim together.
		Vector3 behind = player.transform.position - camara.transform.forward * 29;
		Assert.Equal(0, Vector3.Distance(behind, camara.transform.position), 2);
		Assert.True(camara.transform.forward.x > 0.5f);
	}

	[Fact]
	public void Third_person_camera_orbits_clamps_its_pitch_and_is_pulled_in_by_scenery()
	{
		Transform target = new GameObject("Target").transform;
		ThirdPersonCamera camara = Add<ThirdPersonCamera>("Main Camera");
		camara.gameObject.tag = "MainCamera";
		camara.gameObject.AddComponent<Camera>();
		camara.lookAtThis = target;
		camara.transform.position = new Vector3(0, 0, -1);
		Run(1);
		// Pitch 50: distance 1 above and behind the target, looking at 1.5 above it.
		Vector3 expected = new Vector3(0, 0.766f, -0.643f);
		Assert.Equal(0, Vector3.Distance(expected, camara.transform.position), 3);
		Assert.Equal(0, Vector3.Distance(Vector3.Normalize(new Vector3(0, 1.5f, 0) - expected), camara.transform.forward), 3);

		GameObject wall = new GameObject("Wall");
		wall.AddComponent<Collider>();
		// The wall is a 2 by 2 slab only 0.02 thick, set halfway between the target and the
		// camera, so it lies across the camera's line.
		wall.transform.position = expected * 0.5f;
		wall.transform.localScale = new Vector3(2, 2, 0.02f);
		Run(1);
		// 0.311 is the depth of the wall's near face, 0.3215 less half its 0.02 thickness.
		// Dividing by cos 50° gives about 0.484, the length along the 50° line from the target to
		// that face, where the camera must now stand.
		Assert.Equal(0.311f / Math.Cos(50 * Math.PI / 180), Vector3.Distance(target.position, camara.transform.position), 2);

		// One frame of Mouse Y -100 pushes the pitch past its top and +100 past its bottom, so
		// currentY must read exactly the clamp ends, 80 and 0.
		Input.SetAxis("Mouse Y", -100);
		Run(1);
		Assert.Equal(80, camara.currentY);
		Input.SetAxis("Mouse Y", 100);
		Run(1);
		Assert.Equal(0, camara.currentY);
	}

	[Fact]
	public void Sight_needs_a_clear_ray_to_the_watcher_and_ends_on_exit()
	{
		ConeWithCone me = Add<ConeWithCone>("Me");
		me.gameObject.AddComponent<Collider>();
		GameObject watcher = new GameObject("Watcher");
		watcher.AddComponent<Collider>();
		watcher.transform.position = new Vector3(0, 0, 5);
		GameObject head = new GameObject("LookAtMe");
		head.transform.parent = watcher.transform;
		head.transform.position = new Vector3(0, 0, 5);
		Collider vision = Add<Collider>("Vision");
		vision.gameObject.tag = "Vision";
		vision.gameObject.layer = LayerMask.NameToLayer("Vision");
		vision.transform.localScale = new Vector3(20, 20, 20);
		vision.transform.parent = watcher.transform;
		Run(1);
		me.gameObject.SendMessage("OnTriggerStay", vision);
		Assert.True(me.imBeingSeen);
		me.gameObject.SendMessage("OnTriggerExit", vision);
		Assert.False(me.imBeingSeen);

		me.gameObject.SendMessage("OnTriggerStay", vision);
		// A 1-unit box at z 2.5 stands between Me at the origin and the watcher at z 5, so the
		// next OnTriggerStay must clear the imBeingSeen that the one before it set.
		Add<Collider>("Wall").transform.position = new Vector3(0, 0, 2.5f);
		me.gameObject.SendMessage("OnTriggerStay", vision);
		Assert.False(me.imBeingSeen);
	}

	[Fact]
	public void Thrown_object_clears_grav_and_lands_with_a_sound_after_a_wall()
	{
		Gravitation gravitation = Add<Gravitation>("FirstPersonCharacter");
		Coll ball = Add<Coll>("Ball");
		ball.sound = Add<AudioSource>("Sound").gameObject;
		GameObject wall = new GameObject("Wall"), ground = new GameObject("Ground");
		wall.layer = LayerMask.NameToLayer("Wall");
		ground.layer = LayerMask.NameToLayer("Ground");
		Run(1);
		gravitation.grav = true;
		ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
		Assert.False(gravitation.grav);
		// Transform enumerates its children, so Empty means a Ground hit with no Wall hit before
		// it spawned nothing under the ball.
		Assert.Empty(ball.transform);

		ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
		Assert.True(gravitation.soundBool);
		ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
		ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
		// Two Ground hits after one Wall hit leave exactly one child, so the sound object is
		// spawned once, as a child of the ball, and soundBool is disarmed.
		Assert.Single(ball.transform);
		Assert.False(gravitation.soundBool);

		// With contr set and a ConeWithCone on the ball reporting it is seen, one frame must clear
		// grav again, from a frame update instead of a collision.
		ball.contr = true;
		ball.gameObject.AddComponent<ConeWithCone>().imBeingSeen = true;
		gravitation.grav = true;
		Run(1);
		Assert.False(gravitation.grav);
	}

	[Fact]
	public void Possession_sets_NPCActivated_and_keeps_it_when_both_or_neither_are_enabled()
	{
		Animator animator = Add<Animator>("NPC");
		ThirdPersonCharacter character = animator.gameObject.AddComponent<ThirdPersonCharacter>();
		OurAI ai = animator.gameObject.AddComponent<OurAI>();
		animator.gameObject.AddComponent<CheckStatus>();
		// Each case is (character enabled, AI enabled, expected). Only the AI gives true and only
		// the character gives false. The both and neither cases must keep the value from the case
		// before them, which this order makes true and then false.
		foreach(var (personaje, ia, expected) in new[] { (false, true, true), (false, false, true), (true, false, false), (true, true, false) })
		{
			character.enabled = personaje;
			ai.enabled = ia;
			Run(1);
			Assert.Equal(expected, animator.GetBool("NPCActivated"));
		}
	}

	[Fact]
	public void Pointer_is_destroyed_once_the_teleport_cursor_is_off()
	{
		Teletransporte tele = Add<Teletransporte>("FirstPersonCharacter");
		tele.cursorActivo = true;
		CodigoDestruccionPuntero pointer = Add<CodigoDestruccionPuntero>("Pointer");
		// Two frames with cursorActivo on must leave the pointer alive, and one frame after it
		// turns off its object must be destroyed.
		Run(2);
		Assert.True(pointer);
		tele.cursorActivo = false;
		Run(1);
		Assert.False(pointer);
	}

	[Fact]
	public void Fade_is_done_only_when_fully_covered_and_undone_at_once()
	{
		FadeManager fader = Add<GUITexture>("FadeManager").gameObject.AddComponent<FadeManager>();
		Run(1);
		// Fade(true, 1) raises alpha by 1/60 a frame, so after 59 frames it is 59/60, short of 1.
		// A 61st frame is allowed because sixty float steps can add up to just under 1, and the
		// clamp then caps the next step at 1.
		fader.Fade(true, 1);
		Run(59);
		Assert.False(fader.isFaded);
		Run(2);
		Assert.True(fader.isFaded);
		fader.Fade(false, 1);
		// Fade(false) clears isFaded during the call itself, with no frame run, while the cover's
		// alpha is still 1.
		Assert.False(fader.isFaded);
	}
}
