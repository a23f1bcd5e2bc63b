/*
 * A mute toggle whose icon mirrors SoundManager's Mute flag. The icon refreshes on click and on
 * every UpdateGUI broadcast.
 */
using UnityEngine;

public class GUI_01_BtnAudio : GUI_Btn
{
	
	private UISprite btnIcon;
	
	private bool initialized = false;
	
	private bool audioEnabled = false;
	
	/// <summary>
	/// Guarded by initialized because UpdateGUI may call it before it has run. It finds the child
	/// sprite named btnAudioIcon.
	/// </summary>
	private void Awake ()
	{
		if (initialized) {
			return;
		}
		UISprite[] children = transform.GetComponentsInChildren<UISprite> ();
		foreach (UISprite comp in children) {
			if (comp.name == "btnAudioIcon") {
				btnIcon = comp;				
			}
		}
		initialized = true;
	}
	
	private void UpdateGUI ()
	{
		if (!initialized) {
			Awake ();
		}
		ToggleIcon ();
	}
	
	/// <summary>
	/// Replaces the base press handling with no action.
	/// </summary>
	protected override void OnPress (bool isDown)
	{		
	}
	
	private void OnClick ()
	{		
		if (enabled) {
			SoundManager.Instance.Mute = !SoundManager.Instance.Mute;
			// The press sound plays only when sound has just been turned back on.
			if (!SoundManager.Instance.Mute) {
				SoundManager.Instance.EventCall ("press");
			}				
			ToggleIcon ();
		}
	}
	
	private void ToggleIcon ()
	{
		if (!SoundManager.Instance.Mute) {
			btnIcon.spriteName = "0_icons_sound_on";
		}
		else {
			btnIcon.spriteName = "0_icons_sound_off";
		}			
	}
}
