using UnityEngine;

public class TimeManager
{
	public static void TimePaused (bool paused)
	{
		Time.timeScale = paused ? 0f : 1f;
	}
}
