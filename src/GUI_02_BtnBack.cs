/*
 * When enabled, a click returns GUIRoot to the title screen.
 */
using UnityEngine;

public class GUI_02_BtnBack : GUI_Btn
{
	void OnClick ()
	{
		if (enabled) {
			GUIRoot.Instance.SetGUIState ("title");
		}
	}
}
