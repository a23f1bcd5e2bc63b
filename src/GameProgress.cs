using UnityEngine;

public class GameProgress
{
	private const int levelCount = 12;

	public static readonly GameProgress Instance = new GameProgress ();

	// -1 locked, 0 open, 1-3 stars; only the first level is open by default.
	public int[] LevelStatus {
		get { return Read ("_status", 0, -1); }
	}

	public int[] LevelScores {
		get { return Read ("_score", 0, 0); }
	}

	private int[] Read (string key, int firstDefault, int otherDefault)
	{
		int[] values = new int[levelCount];
		for (int i = 0; i < levelCount; i++) {
			values [i] = PlayerPrefs.GetInt ("level" + i + key, i == 0 ? firstDefault : otherDefault);
		}
		return values;
	}

	public void DeleteKeys ()
	{
		for (int i = 0; i < levelCount; i++) {
			PlayerPrefs.DeleteKey ("level" + i + "_status");
			PlayerPrefs.DeleteKey ("level" + i + "_score");
		}
	}
}
