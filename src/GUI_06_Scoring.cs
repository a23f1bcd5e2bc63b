using UnityEngine;

public class GUI_06_Scoring : MonoBehaviour
{
	public bool complete = false;

	void UpdateGUI ()
	{
		gameObject.GetComponentInChildren<UILabel> ().text = ScoreManager.Instance.Score.ToString ();
		complete = true;
	}
}
