using UnityEngine;

public class GUI_03_Par : MonoBehaviour
{
	private UILabel label;
	private Vector3 startPosition;
	private Vector3 startScale;

	void Awake ()
	{
		label = GetComponent<UILabel> ();
		startPosition = transform.localPosition;
		startScale = transform.localScale;
	}

	void UpdateGUI ()
	{
		label.text = ScoreManager.Instance.TriesLeft.ToString ();
	}

	public void TrySpent ()
	{
		if (ScoreManager.Instance.TriesLeft > 0) {
			ScoreManager.Instance.TriesLeft--;
		}
		UpdateGUI ();
	}

	public void FailAnimation ()
	{
		transform.localPosition = Vector3.zero;
		transform.localScale = startScale * 2f;
	}

	public void ResetAnchorOffset ()
	{
		transform.localPosition = startPosition;
		transform.localScale = startScale;
	}
}
