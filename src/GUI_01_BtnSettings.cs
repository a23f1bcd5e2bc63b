/*
 * When enabled, a click finds the object named Flash Panel fixed 4:3 and deactivates it.
 */
using UnityEngine;

public class GUI_01_BtnSettings : GUI_Btn
{	
	private void OnClick ()
	{
		if (enabled) {
			UIPanel flashPanel = GameObject.Find ("Flash Panel fixed 4:3").GetComponent<UIPanel> ();
			flashPanel.gameObject.SetActive (false);			
		}
	}
}
