using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's world is static: the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// What the game does, played through the example's scenes as a user would.
public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	string Play (string args, params string[] commands)
	{
		Console.SetOut (output);
		Host.Start (args.Split (' '));
		foreach (string command in commands) {
			Host.Command (command);
		}
		return output.ToString ();
	}

	void EnterLevel ()
	{
		Play ("GUI", "pref level2_status 0", "click Button Play", "click Button Level 2", "wait 0.6");
		Assert.Equal ("ingame", State);
	}

	static void Expect (string command, string state)
	{
		Host.Command (command);
		Assert.Equal (state, State);
	}

	static string State {
		get { return GUIRoot.Instance.state; }
	}

	static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	static T Part<T> (string parent, string child) where T : Component
	{
		return Find (parent).GetComponentsInChildren<T> (true).First (c => c.name == child);
	}

	static string Scale (string name)
	{
		return Find (name).transform.localScale.ToString ();
	}

	[Fact]
	public void StartLoadsMainThenShowsTitleAndLoadingDotsOneAfterAnother ()
	{
		Play ("GUI");
		Assert.True (Main.Instance);
		Assert.Equal ("title", State);
		UISprite[] dots = GUIRoot.Instance.gameObject.GetComponentsInChildren<UISprite> (true).Where (s => s.name.StartsWith ("dot")).ToArray ();
		Assert.DoesNotContain (dots, d => d.enabled);
		Host.Command ("wait 0.3");
		Assert.Equal (new[] { true, false, false }, dots.Select (d => d.enabled));
		Host.Command ("wait 0.4");
		Assert.All (dots, d => Assert.True (d.enabled));
	}

	[Fact]
	public void TitleButtonsOpenSelectionInfoAndHideFlashPanel ()
	{
		Play ("GUI", "click Button Play");
		Assert.Equal ("selection", State);
		Expect ("click Button Back", "title");
		Expect ("click Button Info", "info");
		Expect ("send MAINGUI SetGUIState continue", "title");
		Host.Command ("click Button Settings");
		Assert.Null (Find ("Flash Panel fixed 4:3"));
	}

	[Fact]
	public void AudioButtonMutesAndPressSoundsOnlyWhileOn ()
	{
		Play ("GUI", "click Button Audio");
		Assert.Equal ("0_icons_sound_off", Part<UISprite> ("Button Audio", "btnAudioIcon").spriteName);
		Host.Command ("click Button Play");
		Host.Command ("click Button Back");
		Assert.DoesNotContain ("sound", output.ToString ());
		Host.Command ("click Button Audio");
		Assert.False (SoundManager.Instance.Mute);
		Assert.Equal ("0_icons_sound_on", Part<UISprite> ("Button Audio", "btnAudioIcon").spriteName);
		Assert.Contains ("sound press 1", output.ToString ());
	}

	[Fact]
	public void ShareButtonsCallThePageOnlyOnFlash ()
	{
		Assert.DoesNotContain ("ExternalCall", Play ("GUI", "click Button Twitter", "click Button Facebook"));
		string said = Play ("GUI", "platform FlashPlayer", "click Button Twitter", "click Button Facebook");
		Assert.Contains ("ExternalCall twitterShare", said);
		Assert.Contains ("ExternalCall fbShare", said);
	}

	[Fact]
	public void LevelSelectShowsSavedProgressAndKeepsLockedLevelsShut ()
	{
		Play ("GUI", "pref level3_status 2", "pref level3_score 42", "click Button Play");
		Assert.Equal ("0_level_4", Part<UISprite> ("level_3", "icon").spriteName);
		Assert.Equal ("(53, 67, 1)", Part<UISprite> ("level_3", "icon").transform.localScale.ToString ());
		Assert.Equal ("2_select_2stars", Part<UISprite> ("level_3", "stars").spriteName);
		Assert.Equal ("0042", Part<UILabel> ("level_3", "score").text);

		Assert.Equal ("2_select_lock", Part<UISprite> ("level_5", "icon").spriteName);
		Assert.Equal ("(48, 70, 1)", Part<UISprite> ("level_5", "icon").transform.localScale.ToString ());
		Assert.False (Find ("Button Level 5").GetComponent<UIButtonScale> ().enabled);
		Assert.Equal ("(0, 0, 0)", Part<UISprite> ("level_5", "stars_bg").transform.localScale.ToString ());
		Assert.Equal ("", Part<UILabel> ("level_5", "score").text);
		Expect ("click Button Level 5", "selection");
		Expect ("click Button Level 3", "loading");
	}

	[Fact]
	public void ResetDeletesSavedProgress ()
	{
		Play ("GUI", "pref level3_status 2", "pref level3_score 42", "click Button Play", "click Button Reset", "click Button Back", "click Button Play");
		Assert.Equal ("2_select_lock", Part<UISprite> ("level_3", "icon").spriteName);
		Assert.Equal (0, GameProgress.Instance.LevelScores [3]);
	}

	[Fact]
	public void FirstLevelOpensThroughInfoThenLoadsAndContinuesAfterPause ()
	{
		Play ("GUI", "click Button Play", "click Button Level 0");
		Assert.Equal ("info", State);
		Expect ("send MAINGUI SetGUIState continue", "loading");
		Assert.Null (Find ("Level"));
		Expect ("wait 0.6", "ingame");
		Assert.Equal (0, GameManager.CurrentLevel);
		Assert.Null (Find ("DisableOnRun"));
		Assert.Equal ("(1, 1, 1)", Scale ("Button Pause"));
		Assert.Equal ("3", Find ("IngamePar").GetComponent<UILabel> ().text);
		LevelMain level = LevelMain.Instance;
		Host.Command ("click Button Pause");
		Expect ("send MAINGUI SetGUIState continue", "ingame");
		Assert.Same (level, LevelMain.Instance);
	}

	[Fact]
	public void PauseContinueBackToSelectionAndRestart ()
	{
		EnterLevel ();
		Expect ("click Button Pause", "pause");
		Assert.Equal (0f, Time.timeScale);
		Expect ("send MAINGUI SetGUIState continue", "ingame");
		Assert.Equal (1f, Time.timeScale);
		Host.Command ("click Button Pause");
		Expect ("send MAINGUI SetGUIState selection", "selection");
		Assert.Null (Find ("Level"));
		Assert.Equal (1f, Time.timeScale);
		Expect ("send MAINGUI RestartLevel", "loading");
		Expect ("wait 0.6", "ingame");
		Assert.Equal (2, GameManager.CurrentLevel);
		Assert.True (LevelMain.Instance);
	}

	[Fact]
	public void PlayEventsDriveTheInGameWidgets ()
	{
		EnterLevel ();
		Host.Command ("event trySpent");
		Host.Command ("event levelFail");
		Assert.Equal ("2", Find ("IngamePar").GetComponent<UILabel> ().text);
		Assert.Equal ("(-400, 300, 0)", Find ("IngamePar").transform.localPosition.ToString ());
		Assert.Equal ("(0.0001, 0.0001, 0.0001)", Scale ("Button Pause"));
		foreach (int i in Enumerable.Range (0, 3)) {
			Host.Command ("event trySpent");
		}
		Host.Command ("event levelFail");
		Assert.Equal ("0", Find ("IngamePar").GetComponent<UILabel> ().text);
		Assert.Equal ("(0, 0, 0)", Find ("IngamePar").transform.localPosition.ToString ());
		Assert.Equal ("(2, 2, 2)", Scale ("IngamePar"));

		ScoreManager.Instance.Score = 120;
		Host.Command ("event updateScore");
		Assert.Equal ("120", Find ("IngameScore").GetComponent<UILabel> ().text);
		Host.Command ("event targetCamBtn 0");
		Assert.Equal ("(0.0001, 0.0001, 0.0001)", Scale ("Button TargetCam"));
		Host.Command ("event targetCamBtn 1");
		Assert.Equal ("(1, 1, 1)", Scale ("Button TargetCam"));
		Host.Command ("event turnCamBtn 0");
		Assert.Equal ("(0.0001, 0.0001, 0.0001)", Scale ("Button Cam Left"));
		Assert.Equal ("(0.0001, 0.0001, 0.0001)", Scale ("Button Cam Right"));

		Expect ("event touchBrake", "touchBrake");
		Assert.Equal (0f, Time.timeScale);
		Expect ("event showResult", "result");
		Assert.True (Find ("Scoring").GetComponent<GUI_06_Scoring> ().complete);
		Assert.Equal ("120", Part<UILabel> ("Scoring", "score").text);
	}

	[Fact]
	public void OtherGuiStatesShowTheirScreens ()
	{
		EnterLevel ();
		Host.Command ("send MAINGUI SetGUIState ingame_help");
		Assert.NotNull (Find ("5_help"));
		Assert.Null (Find ("3_ingame"));
		Assert.Equal (0f, Time.timeScale);
		Host.Command ("send MAINGUI SetGUIState replay");
		Assert.Null (Find ("5_help"));
		Assert.Null (Find ("6_result"));
		Host.Command ("send MAINGUI SetGUIState help");
		Assert.NotNull (Find ("5_help"));
		Assert.Equal ("replay", GUIRoot.Instance.backTarget);
		Host.Command ("send MAINGUI SetGUIState info");
		Assert.NotNull (Find ("7_info"));
		Assert.NotNull (Find ("99_bg"));
	}

	[Fact]
	public void AndroidBackKeyStepsBackAndQuitsOnTheTitle ()
	{
		EnterLevel ();
		Expect ("key Escape", "ingame");
		Host.Command ("platform Android");
		Expect ("key Escape", "pause");
		Expect ("key Escape", "selection");
		Expect ("key Escape", "title");
		Assert.DoesNotContain ("Quit", output.ToString ());
		Host.Command ("key Escape");
		Assert.Contains ("Quit", output.ToString ());
		Expect ("key Menu", "selection");
	}

	[Fact]
	public void AndroidBackKeyWaitsWhileLevelEndsAndLeavesCompleteResult ()
	{
		EnterLevel ();
		Host.Command ("platform Android");
		Host.Command ("event levelFail");
		Expect ("key Escape", "ingame");
		Host.Command ("event showResult");
		Expect ("key Escape", "selection");
		Host.Command ("click Button Level 0");
		Expect ("key Escape", "selection");
	}

	[Fact]
	public void LevelOpenedAloneLoadsMainAndGuiByModeThenRuns ()
	{
		Console.SetOut (output);
		Host.Load ("Level4");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Main.Instance);
		Assert.Null (Find ("MAINGUI"));
		Host.Step ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (Find ("DisableOnRun"));

		Assert.Contains ("state: none", Play ("Main"));

		Play ("Level4 WithGUI");
		Assert.Equal ("ingame", State);
		Assert.Equal ("3", Find ("IngamePar").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void LevelInitHidesDisableOnRunAndRemovesLowQualityOnSlowDevice ()
	{
		Play ("Level4 slowDevice");
		Assert.Null (Find ("LowQ"));
		Assert.Null (Find ("DisableOnRun"));
		Play ("Level4");
		Assert.NotNull (Find ("LowQ"));
	}

	[Fact]
	public void BumpAndMoveSoundsFollowSpeedAndStopWhilePausedOrMuted ()
	{
		string said = Play ("Level4", "hit Wall 30");
		Assert.Contains ("sound bumpWall 0.5", said);
		Assert.Contains ("sound move 0.5", said);
		AudioSource move = Main.Instance.GetComponent<AudioSource> ();
		Host.Command ("hit Wall 3");
		Host.Command ("leave Wall");
		Assert.False (move.isPlaying);
		TimeManager.TimePaused (true);
		Host.Command ("hit Wall 30");
		TimeManager.TimePaused (false);
		SoundManager.Instance.Mute = true;
		Host.Command ("hit Wall 40");
		Assert.Single (output.ToString ().Split ('\n'), l => l.StartsWith ("sound bump"));
		Assert.False (move.isPlaying);
		SoundManager.Instance.Mute = false;
		Host.Command ("hit Wall 30");
		Assert.Equal ("sound bumpWall 0.5", output.ToString ().Split ('\n').Last (l => l.StartsWith ("sound bump")));
	}

	[Fact]
	public void CamerasFollowTheirTargetJumpPastMaxDistanceAndHoldWhilePaused ()
	{
		Play ("Level4", "move __player 10 0 0");
		Transform camera = Find ("Camera").transform;
		Transform light = Find ("Light").transform;
		Assert.Equal (3f, camera.position.x, 3);
		Assert.Equal (3f, light.position.x, 3);
		TimeManager.TimePaused (true);
		Host.Command ("wait 0");
		Assert.Equal (3f, camera.position.x, 3);
		TimeManager.TimePaused (false);
		Find ("Camera").GetComponent<Follow> ().targetOffset = new Vector3 (0, 0, -10);
		for (int i = 0; i < 30; i++) {
			Host.Command ("wait 0");
		}
		Assert.Equal (-10f, camera.position.z, 2);
		Find ("Camera").GetComponent<Follow> ().maxDistance = 1;
		Find ("Light").GetComponent<FollowSpecial> ().maxDistance = 1;
		Host.Command ("move __player 50 0 0");
		Assert.Equal (50f, camera.position.x, 3);
		Assert.Equal (50f, light.position.x, 3);
	}

	[Fact]
	public void LevelHelpersShowResultHideRendererSetQueuesAndDrawGizmos ()
	{
		Play ("Level4");
		GameObject debug = Find ("Debug");
		Assert.False (debug.GetComponent<MeshRenderer> ().enabled);
		Host.Command ("send Debug ShowResult done");
		Assert.Equal ("done", debug.GetComponent<TextMesh> ().text);
		Assert.True (debug.GetComponent<MeshRenderer> ().enabled);
		Assert.Equal (new[] { 3020, 2000 }, Find ("Glass").GetComponent<Renderer> ().materials.Select (m => m.renderQueue));
		Host.Command ("send Gizmo OnDrawGizmos");
		Host.Command ("send GizmoDirection OnDrawGizmos");
		Assert.Contains ("Gizmos WireSphere (0, 0, 0) 0.5 RGBA(1, 1, 1, 1)", output.ToString ());
		Assert.Contains ("Gizmos Line (0, 0, 0) (0, 0, 5) RGBA(1, 1, 1, 1)", output.ToString ());
	}

	[Fact]
	public void RestartButtonAppearsAfterHitOnlyWhenLevelIsAlone ()
	{
		Play ("Level4 WithGUI", "send Reload Hit");
		LevelMain withGui = LevelMain.Instance;
		Host.Command ("click RESTART");
		Assert.True (withGui);
		Play ("Level4");
		LevelMain first = LevelMain.Instance;
		Host.Command ("click RESTART");
		Assert.True (first);
		Host.Command ("send Reload Hit");
		Host.Command ("click RESTART");
		Host.Command ("wait 0");
		Assert.False (first);
		Assert.True (LevelMain.Instance);
		Assert.Equal (1f, Time.timeScale);
	}
}
