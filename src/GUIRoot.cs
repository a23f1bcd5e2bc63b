/*
 * Runs the menu and in-game screens as one persistent state machine. Init collects the screen
 * roots by name. SetGUIState hides them all, turns on the panels for the named state, then
 * broadcasts UpdateGUI so child widgets refresh. Buttons and game code call SetGUIState,
 * TriggerEvent and NewLevel; NewLevel shows the loading screen and arms a timer that Update later
 * turns into an openLevel event. On Android, Update maps the back and menu keys to state changes
 * unless blockBack is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIRoot : MonoBehaviour
{
	string myName = "GUIRoot";
	
	public bool initialised = false;
	
	private bool blockBack = false;
	
	public string backTarget;
	private bool firstPlayed;	

	private static GUIRoot _instance;
	/// <summary>
	/// Looked up with FindObjectOfType on first use and cached after that.
	/// </summary>
	public static GUIRoot Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GUIRoot)) as GUIRoot;
			}
			return _instance;
		}
	}
	
	private bool _showOnInit = false;
	public bool ShowOnInit {
		set { _showOnInit = value; }
	}
	
	private string _state;
	public string state {
		get { return _state; }
	}
	
	public void Awake ()
	{
		// The object survives scene loads. When the scene has no Main, SceneManager is asked to
		// load from the GUI side.
		DontDestroyOnLoad (this);
		Main sceneMain = FindObjectOfType (typeof(Main)) as Main;
		if (sceneMain == null) {
			SceneManager.Instance.LoadFromGui ();
		}
	}
	
	/// <summary>
	/// Maps panel names to their root objects. It stays null until Init runs, so SetGUIState needs
	/// Init to have run first.
	/// </summary>
	private Dictionary<string, GameObject> guiStates;
	/// <summary>
	/// The real time at which a pending level load fires, or -1 when no load is pending. NewLevel
	/// sets it.
	/// </summary>
	private float loadLevelTime = -1;
	public int nextLevel = -1;

	public void Init ()
	{
		// GameObject.Find only returns active objects, so the panels must be active when this
		// runs. A panel that is not found is stored as null.
		if (!initialised) {
			guiStates = new Dictionary<string, GameObject> ();
			guiStates["99_bg"] = GameObject.Find ("99_bg");
			guiStates["0_loading"] = GameObject.Find ("0_loading");
			guiStates["1_title"] = GameObject.Find ("1_title");
			guiStates["2_select"] = GameObject.Find ("2_select");
			guiStates["3_ingame"] = GameObject.Find ("3_ingame");
			guiStates["4_ingame_pause"] = GameObject.Find ("4_ingame_pause");
			guiStates["5_help"] = GameObject.Find ("5_help");			
			guiStates["6_result"] = GameObject.Find ("6_result");			
			guiStates["7_info"] = GameObject.Find ("7_info");		
			guiStates["8_touchBrake"] = GameObject.Find ("8_touchBrake");
			ResetGuiState ();
			initialised = true;
		}
	}
	
	void Update ()
	{
        // blockBack is set on a level win or fail and cleared by inGame or showResult. The key is
        // ignored while it is set.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape) && !blockBack) {
			switch (_state) {
			case "title":
                Application.Quit ();
				break;
			case "selection":
				SetGUIState ("title");
				break;
			case "ingame":
				SetGUIState ("pause");
				break;
			case "result":
				// Back leaves the result screen only once the scoring display reports complete.
				if (gameObject.GetComponentInChildren<GUI_06_Scoring> ().complete == true) {
						SetGUIState ("selection");
				}
				break;				
			case "help":
				// Clearing firstPlayed makes the next start of level 0 show the info screen again.
				firstPlayed = false;
				SetGUIState ("selection");
				break;
			case "pause":
			case "info":
			case "ingame_help":
				SetGUIState ("selection");
				break;
			}
		}
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Menu) && !blockBack) {
			SetGUIState ("selection");
		}
		
		// Uses real time, so the delay still runs out while timeScale is zero. Both fields are
		// reset so the level opens only once.
		if (loadLevelTime > -1 && Time.realtimeSinceStartup > loadLevelTime) {
			TriggerEvent ("openLevel", nextLevel);
			nextLevel = -1;			
			loadLevelTime = -1;
		}
	}
	
	/// <summary>
	/// Turns named game events into GUI changes. tLevel carries the level for openLevel and also
	/// acts as a visibility flag for the camera buttons: 1 shows them and any other value hides
	/// them. The camera buttons are only touched in the ingame state and only if they exist.
	/// </summary>
	public void TriggerEvent (string evt, int tLevel = -1)
	{
		switch (evt) {
		case "openLevel":
			GameManager.Instance.LoadNewLevel (tLevel);
			break;
		case "readyToPlay":
			SetGUIState ("title");
			break;
		case "inGame":
			blockBack = false;
			SetGUIState ("ingame");
			break;
		case "touchBrake":
			SetGUIState ("touchBrake");
			break;
		case "trySpent":
			GameObject.Find ("IngamePar").GetComponent<GUI_03_Par> ().TrySpent ();
			break;
		case "levelFail":
			// The par display plays its fail animation only once no tries are left.
			blockBack = true;
			GameObject.Find ("3_ingame").GetComponentInChildren<GUI_03_BtnPause> ().ShowButton (false);
			if (ScoreManager.Instance.TriesLeft == 0) {
				GameObject.Find ("IngamePar").GetComponent<GUI_03_Par> ().FailAnimation ();				
			}
			break;
		case "levelWin":
			blockBack = true;
			GameObject.Find ("3_ingame").GetComponentInChildren<GUI_03_BtnPause> ().ShowButton (false);
			break;
		case "showResult":
			blockBack = false;
			SetGUIState ("result");
			break;
		case "updateScore":
			if (GameObject.Find ("IngameScore")) {
				GameObject.Find ("IngameScore").GetComponent<GUI_03_Score> ().UpdateScore ();
			}
			break;
		case "targetCamBtn":
			if (_state == "ingame" && GameObject.Find ("Button TargetCam")) {
				if (tLevel == 1) {
					GameObject.Find ("Button TargetCam").GetComponent<GUI_03_BtnTargetCam> ().Visible (true);
						
				}
				else {
					GameObject.Find ("Button TargetCam").GetComponent<GUI_03_BtnTargetCam> ().Visible (false);	
				}
			}
			break;
		case "turnCamBtn":
			if (_state == "ingame") {
				if (GameObject.Find ("Button Cam Left")) {
					if (tLevel == 1) {
						GameObject.Find ("Button Cam Left").GetComponent<GUI_03_BtnTurnCam> ().Visible (true);
						
					}
					else {
						GameObject.Find ("Button Cam Left").GetComponent<GUI_03_BtnTurnCam> ().Visible (false);	
					}
				}
				if (GameObject.Find ("Button Cam Right")) {
					if (tLevel == 1) {
						GameObject.Find ("Button Cam Right").GetComponent<GUI_03_BtnTurnCam> ().Visible (true);						
					}
					else {
						GameObject.Find ("Button Cam Right").GetComponent<GUI_03_BtnTurnCam> ().Visible (false);	
					}
				}
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Every path except the early return in continue ends by storing the state and broadcasting
	/// UpdateGUI to all children. That broadcast is how level buttons, ratings and scores refresh.
	/// </summary>
	public void SetGUIState (string state)
	{	
		switch (state) {
		case "loading":
			ResetGuiState ();
			guiStates ["99_bg"].SetActive (true);
			guiStates ["0_loading"].SetActive (true);
			break;
		case "title":
			ResetGuiState ();
			guiStates ["1_title"].SetActive (true);
			break;
		case "selection":
			// Leaving for selection unloads the level and unpauses before the panels change.
			GameManager.Instance.OnEvent (GameManager.Events.UnloadLevel);
			GameManager.Instance.OnEvent (GameManager.Events.UnPause);
			ResetGuiState ();
			guiStates ["99_bg"].SetActive (true);
			guiStates ["2_select"].SetActive (true);
			break;
		case "ingame":
			// Passing true also hides the 99_bg panel.
			ResetGuiState (true);
			_g_LevelController.GUITouch = false;
			guiStates ["3_ingame"].SetActive (true);
			GameObject go = GameObject.Find ("3_ingame");
			go.GetComponentInChildren<GUI_03_BtnPause> ().ShowButton (true);	
			go.GetComponentInChildren<GUI_03_Par> ().ResetAnchorOffset ();
			break;
		case "pause":
			ResetGuiState (true);
			guiStates ["4_ingame_pause"].SetActive (true);
			GameManager.Instance.OnEvent (GameManager.Events.Pause);
			break;
		case "touchBrake":
			ResetGuiState (true);
			guiStates ["8_touchBrake"].SetActive (true);
			GameManager.Instance.OnEvent (GameManager.Events.Pause);
			break;
		// Resumes according to backTarget, which help and info record. A title target returns to
		// title. A selection, loading or info target starts the pending nextLevel through NewLevel
		// and returns early, which leaves _state and the broadcast to that call. Any other target
		// resumes play unpaused.
		case "continue":
			if (backTarget == "title") {
				ResetGuiState ();
				backTarget = null;
				// Assigns the parameter, so the closing assignment copies it into _state.
				state = "title";
				SetGUIState (state);
			}
			else if (backTarget == "selection" || backTarget == "loading" || backTarget == "info") {
				backTarget = null;
				NewLevel (nextLevel);
				return;
			}
			else {
				ResetGuiState (true);
				guiStates ["3_ingame"].SetActive (true);
				state = "ingame";
				_g_LevelController.GUITouch = false;
				GameManager.Instance.OnEvent (GameManager.Events.UnPause);
			}
			break;
		case "replay":
			ResetGuiState ();
			guiStates ["6_result"].SetActive (false);
			break;
		case "help":
			// Remembers the screen help was opened from, for use by continue.
			backTarget = _state;
			ResetGuiState ();
			guiStates ["99_bg"].SetActive (true);
			guiStates ["5_help"].SetActive (true);
			break;
		case "ingame_help":
			GameManager.Instance.OnEvent (GameManager.Events.Pause);
			ResetGuiState (true);
			guiStates ["99_bg"].SetActive (true);
			guiStates ["5_help"].SetActive (true);
			break;				
		case "info":
			backTarget = _state;
			ResetGuiState ();
			guiStates ["99_bg"].SetActive (true);
			guiStates ["7_info"].SetActive (true);
			break;						
		case "result":
			ResetGuiState ();
			guiStates ["99_bg"].SetActive (true);
			guiStates ["6_result"].SetActive (true);			
			break;
		default:
			break;
		}
		_state = state;
		gameObject.BroadcastMessage ("UpdateGUI", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Deactivates each panel Init found and skips null entries. The background survives unless
	/// resetBG is true.
	/// </summary>
	private void ResetGuiState (bool resetBG = false)
	{
		foreach (KeyValuePair<string, GameObject> guiState in guiStates) {
			if (!resetBG && guiState.Key == "99_bg") {
				continue;
			}
			if (guiState.Value) {
				guiState.Value.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// The first start of level 0 that is not a reload detours through the info screen. Example:
	/// choosing level 0 shows info and sets firstPlayed. Continue then calls back here and takes
	/// the loading path: loadLevelTime becomes now plus 0.5 s and firstPlayed is cleared. Update
	/// then fires openLevel 0.
	/// </summary>
	public void NewLevel (int level, bool reload = false)
	{
		nextLevel = level;		
		if (level == 0 && !firstPlayed && !reload) {
			SetGUIState ("info");
			firstPlayed = true;
		}		
		else {
			Instance.SetGUIState ("loading");
			loadLevelTime = Time.realtimeSinceStartup + 0.5f;
			firstPlayed = false;
		}		
	}
	
	public void RestartLevel ()
	{
		// Passing reload skips the info detour, even for level 0.
		NewLevel (GameManager.CurrentLevel, true);
	}
}
