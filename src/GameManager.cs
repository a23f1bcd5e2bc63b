using UnityEngine;

public class GameManager
{
	public enum Events { Pause, UnPause, UnloadLevel }

	public enum LevelTestModes { LevelOnly, WithGUI }

	public static readonly GameManager Instance = new GameManager ();

	public static int CurrentLevel = -1;
	public static bool LoadedFromLevel = false;

	public void LoadNewLevel (int level)
	{
		OnEvent (Events.UnloadLevel);
		CurrentLevel = level;
		Application.LoadLevelAdditive ("Level" + level);
		StartLevel ();
	}

	public void StartLevel ()
	{
		ScoreManager.Instance.TriesLeft = 3;
		ScoreManager.Instance.Score = 0;
		LevelMain.Instance.LevelInit ();
		if (GUIRoot.Instance) {
			GUIRoot.Instance.TriggerEvent ("inGame");
		}
		OnEvent (Events.UnPause);
		LevelMain.Instance.LevelRun ();
	}

	public void OnEvent (Events evt)
	{
		switch (evt) {
		case Events.Pause:
			TimeManager.TimePaused (true);
			break;
		case Events.UnPause:
			TimeManager.TimePaused (false);
			break;
		case Events.UnloadLevel:
			if (LevelMain.Instance) {
				Object.Destroy (LevelMain.Instance.gameObject);
			}
			break;
		}
	}
}
