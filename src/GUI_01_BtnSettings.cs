using UnityEngine;

public class GUI_01_BtnSettings : GUI_Btn
{	
	private UIPanel _uiObject;
	
	private void OnClick ()
	{
		if (enabled) {
			UIPanel _uiObject = GameObject.Find ("Flash Panel fixed 4:3").GetComponent<UIPanel> ();
			_uiObject.gameObject.SetActive (false);			
		}
	}
}
