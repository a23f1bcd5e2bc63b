// The example: it does Unity's part for Cool Cubes. It builds the game's scenes, loads the one named among
// its arguments (GUI by default), then runs a frame after each command read from standard input and
// prints GUIRoot's state. The arguments "slowDevice" and "WithGUI" set the scene values Main.slowDevice and
// LevelMain.currentTestMode.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Host
{
	static bool slowDevice;
	static GameManager.LevelTestModes testMode;

	static Host ()
	{
		Engine.Scenes ["GUI"] = BuildGui;
		Engine.Scenes ["Main"] = () => Add ("Main", null, typeof(global::Main), typeof(SoundManager)).GetComponent<global::Main> ().slowDevice = slowDevice;
		for (int n = 0; n < 12; n++) {
			Engine.Scenes ["Level" + n] = BuildLevel;
		}
	}

	static void Main (string[] args)
	{
		Start (args);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Start (params string[] args)
	{
		Load (args);
		Step ();
	}

	// Loads the scene on a new world, without running a frame.
	public static void Load (params string[] args)
	{
		Engine.Reset ();
		GameManager.LoadedFromLevel = false;
		slowDevice = args.Contains ("slowDevice");
		testMode = args.Contains ("WithGUI") ? GameManager.LevelTestModes.WithGUI : GameManager.LevelTestModes.LevelOnly;
		Application.LoadLevel (args.FirstOrDefault (Engine.Scenes.ContainsKey) ?? "GUI");
	}

	public static void Step ()
	{
		Engine.Frame ();
		Console.WriteLine ("state: " + (GUIRoot.Instance ? GUIRoot.Instance.state : "none"));
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ');
		string rest = line.Substring (words [0].Length).Trim ();
		GameObject player = GameObject.Find ("__player");
		switch (words [0]) {
		case "click":
			GameObject button = GameObject.Find (rest);
			if (button) {
				button.SendMessage ("OnPress", true);
				button.SendMessage ("OnPress", false);
				button.SendMessage ("OnClick");
			}
			else {
				Engine.Clicked = rest;
			}
			break;
		case "key":
			foreach (string key in words.Skip (1)) {
				Engine.Keys.Add ((KeyCode)Enum.Parse (typeof(KeyCode), key));
			}
			break;
		case "wait":
			Thread.Sleep ((int)(float.Parse (words [1]) * 1000));
			break;
		case "event":
			GUIRoot.Instance.TriggerEvent (words [1], words.Length > 2 ? int.Parse (words [2]) : -1);
			break;
		case "send":
			GameObject.Find (words [1]).SendMessage (words [2], words.Length > 3 ? words [3] : null);
			break;
		case "hit":
			Collider hit = GameObject.Find (words [1]).GetComponent<Collider> ();
			player.GetComponent<Rigidbody> ().velocity = new Vector3 (float.Parse (words [2]), 0, 0);
			player.BroadcastMessage ("FixedUpdate");
			player.BroadcastMessage ("OnTriggerEnter", hit);
			player.BroadcastMessage ("OnTriggerStay", hit);
			break;
		case "leave":
			player.BroadcastMessage ("OnTriggerExit", GameObject.Find (words [1]).GetComponent<Collider> ());
			break;
		case "move":
			GameObject.Find (words [1]).transform.position = new Vector3 (float.Parse (words [2]), float.Parse (words [3]), float.Parse (words [4]));
			break;
		case "pref":
			PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			break;
		case "platform":
			Application.platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), words [1]);
			break;
		case "show":
			Show (GameObject.Find (rest).transform, "");
			break;
		}
		Step ();
	}

	static void Show (Transform t, string indent)
	{
		GameObject go = t.gameObject;
		string line = indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + t.position + " scale " + t.localScale;
		UISprite sprite = go.GetComponent<UISprite> ();
		if (sprite) {
			line += " sprite " + sprite.spriteName + (sprite.enabled ? "" : " (hidden)");
		}
		UILabel label = go.GetComponent<UILabel> ();
		if (label) {
			line += " label " + label.text;
		}
		AudioSource sound = go.GetComponent<AudioSource> ();
		if (sound) {
			line += " volume " + sound.volume + (sound.isPlaying ? " (playing)" : "");
		}
		Console.WriteLine (line);
		foreach (Transform child in t) {
			Show (child, indent + "  ");
		}
	}

	static GameObject Add (string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		foreach (Type type in components) {
			go.AddComponent (type);
		}
		return go;
	}

	static void BuildGui ()
	{
		GameObject root = Add ("MAINGUI", null, typeof(GUIRoot));
		Add ("99_bg", root);
		GameObject loading = Add ("0_loading", root);
		for (int i = 1; i <= 3; i++) {
			Add ("dot" + i, loading, typeof(UISprite), typeof(GUI_01_dotanimate));
		}
		GameObject title = Add ("1_title", root);
		Add ("Button Play", title, typeof(GUI_01_BtnPlay));
		Add ("Button Info", title, typeof(GUI_01_BtnInfo));
		Add ("btnAudioIcon", Add ("Button Audio", title, typeof(GUI_01_BtnAudio)), typeof(UISprite));
		Add ("Button Twitter", title, typeof(GUI_01_BtnTwitter));
		Add ("Button Facebook", title, typeof(GUI_01_Btn_Facebook));
		Add ("Button Settings", title, typeof(GUI_01_BtnSettings));
		GameObject select = Add ("2_select", root);
		Add ("Button Back", select, typeof(GUI_02_BtnBack));
		Add ("Button Reset", select, typeof(GUI_02_BtnReset));
		for (int n = 0; n < 12; n++) {
			GameObject level = Add ("level_" + n, select);
			Add ("icon", Add ("Button Level " + n, level, typeof(GUI_02_BtnLevel), typeof(UIButtonScale)), typeof(UISprite));
			GameObject rating = Add ("Rating " + n, level, typeof(GUI_02_LevelRating));
			Add ("stars", rating, typeof(UISprite));
			Add ("stars_bg", rating, typeof(UISprite));
			Add ("score", Add ("Score " + n, level, typeof(GUI_02_LevelScore)), typeof(UILabel));
		}
		GameObject ingame = Add ("3_ingame", root);
		Add ("Button Pause", ingame, typeof(GUI_03_BtnPause));
		Add ("IngamePar", ingame, typeof(UILabel), typeof(GUI_03_Par)).transform.localPosition = new Vector3 (-400, 300, 0);
		Add ("IngameScore", ingame, typeof(UILabel), typeof(GUI_03_Score));
		Add ("Button TargetCam", ingame, typeof(GUI_03_BtnTargetCam));
		Add ("Button Cam Left", ingame, typeof(GUI_03_BtnTurnCam));
		Add ("Button Cam Right", ingame, typeof(GUI_03_BtnTurnCam));
		Add ("4_ingame_pause", root);
		Add ("5_help", root);
		Add ("score", Add ("Scoring", Add ("6_result", root), typeof(GUI_06_Scoring)), typeof(UILabel));
		Add ("7_info", root);
		Add ("8_touchBrake", root);
		Add ("Flash Panel fixed 4:3", root, typeof(UIPanel));
	}

	// One blank placeholder level, for each of the twelve.
	static void BuildLevel ()
	{
		GameObject level = Add ("Level", null, typeof(LevelMain));
		level.GetComponent<LevelMain> ().currentTestMode = testMode;
		GameObject player = Add ("__player", level, typeof(Rigidbody), typeof(Collider), typeof(_g_PlayerController));
		Add ("Trigger", player, typeof(Collider), typeof(_s_BumpSound), typeof(_s_MoveSound));
		Add ("Wall", level, typeof(Collider)).transform.localPosition = new Vector3 (20, 0, 0);
		Add ("Camera", level, typeof(Follow)).GetComponent<Follow> ().target = player;
		Add ("Light", level, typeof(FollowSpecial)).GetComponent<FollowSpecial> ().target = player;
		Add ("Debug", level, typeof(TextMesh), typeof(MeshRenderer), typeof(_h_DebugResult), typeof(_h_TurnOffRendererOnStart));
		Add ("DisableOnRun", level, typeof(_h_DisableOnrun));
		Add ("LowQ", level, typeof(_h_LowQTurnOff));
		Add ("Gizmo", level, typeof(_h_Gizmo));
		Add ("GizmoDirection", level, typeof(_h_GizmoDirection));
		Add ("Glass", level, typeof(MeshRenderer), typeof(SetRenderQueue)).GetComponent<Renderer> ().materials = new Material[] { new Material (), new Material () };
		Add ("Reload", level, typeof(LevelReload)).GetComponent<LevelReload> ().style = new GUIStyle ();
	}
}
