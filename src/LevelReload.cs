/*
 * After Hit is called, shows a full-width RESTART button over the lower half of the screen, but
 * only when no MAINGUI object exists. Pressing the button reloads the current scene by name.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelReload : MonoBehaviour
{
	public Rect buttonPosition;
	public GUIStyle style;
	
	private Rect areaPosition;

	private bool beenHit = false;

	private bool showLocal;

	public LevelReload ()
	{
	
	}
	
	public void Hit ()
	{
		// beenHit makes sure only the first qualifying call has any effect.
		if (!beenHit) {
			if (!GameObject.Find ("MAINGUI")) {
				beenHit = true;
				showLocal = true;			
				style.stretchWidth = true;
				style.fixedHeight = 60;				
			}
		}	
	}
	
	void OnGUI ()
	{
		if (showLocal) {
			areaPosition = new Rect (0, Screen.height / 2, Screen.width, Screen.height);
			GUILayout.BeginArea (areaPosition);
			if (GUILayout.Button ("RESTART", style)) {
				Application.LoadLevel (Application.loadedLevelName);
			}
			GUILayout.EndArea ();	
		}
	}
}
