using UnityEngine;

public class SceneManager
{
	public static readonly SceneManager Instance = new SceneManager ();

	public void LoadFromGui ()
	{
		Application.LoadLevel ("Main");
	}

	public void LoadFromLevel (GameManager.LevelTestModes mode)
	{
		Application.LoadLevelAdditive ("Main");
		if (mode == GameManager.LevelTestModes.WithGUI) {
			Application.LoadLevelAdditive ("GUI");
		}
	}
}
