using UnityEngine;

public class GUI_03_Score : MonoBehaviour
{
	public void UpdateScore ()
	{
		GetComponent<UILabel> ().text = ScoreManager.Instance.Score.ToString ();
	}
}
