public class ScoreManager
{
	public static readonly ScoreManager Instance = new ScoreManager ();

	public int TriesLeft = 3;
	public int Score = 0;
}
