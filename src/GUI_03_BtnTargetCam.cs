using UnityEngine;

public class GUI_03_BtnTargetCam : GUI_Btn
{
	private Vector3 startScale;

	private void Awake ()
	{
		startScale = this.gameObject.transform.localScale;
	}

	public void Visible (bool isVisible)
	{
		if (isVisible) {
			this.gameObject.transform.localScale = startScale;
		}
		else {
			this.gameObject.transform.localScale = new Vector3 (0.0001f, 0.0001f, 0.0001f);
		}
	}
}
