/*
 * A level selection button that reads its level number from its parent's name. Each UpdateGUI
 * broadcast redraws its icon from GameProgress, and a click starts the level through
 * GUIRoot.NewLevel. Press, hover and click are only passed on for level 0 or a level whose status
 * is above Locked.
 */
using UnityEngine;

public class GUI_02_BtnLevel : GUI_Btn
{
	private int _level = 0;
	private int _levelStatus = 0;
	
	private UISprite _btnIcon;
	
	private bool initialized = false;
	
	private int executionTime = -1;
	
	private void Start ()
	{
		// Parses the text after the last underscore, so a parent named x_4 gives level 4. A name
		// with no underscore is parsed whole.
		string[] tSplit = transform.parent.name.Split (new char[] { '_' });
		_level = int.Parse (tSplit [tSplit.Length - 1]);
		UISprite[] children = transform.GetComponentsInChildren<UISprite> ();
		foreach (UISprite comp in children) {
			if (comp.name == "icon") {
				_btnIcon = comp;
			}
		}
		initialized = true;		
	}
	
	void UpdateGUI ()
	{
		if (!initialized) {
			Start ();
		}
		
		// -5 is used when LevelStatus has no entry for this level.
		_levelStatus = -5;
		if (GameProgress.Instance.LevelStatus.Length > _level) {
			_levelStatus = GameProgress.Instance.LevelStatus [_level];
		}
		
		Vector3 sc = Vector3.one;
		if (_levelStatus == (int)GUI_02_Icon.LevelStatusOptions.Locked) {
			// Locked levels show the lock sprite and lose the press-scale effect.
			_btnIcon.spriteName = "2_select_lock";
			sc = new Vector3 (48, 70, 1);
			GetComponent<UIButtonScale>().enabled = false;
		}
		else {
			// Sprite names are one-based, so level 0 uses 0_level_1. Levels 0 to 11 each get their
			// own icon size, and any other level keeps Vector3.one.
			_btnIcon.spriteName = "0_level_" + (_level + 1);
			switch (_level) {
			case 0:
				sc = new Vector3 (36, 66, 1);
				break;
			case 1:
				sc = new Vector3 (48, 66, 1);
				break;
			case 2:
				sc = new Vector3 (46, 66, 1);
				break;
			case 3:
				sc = new Vector3 (53, 67, 1);
				break;
			case 4:
				sc = new Vector3 (48, 65, 1);
				break;
			case 5:
				sc = new Vector3 (49, 69, 1);
				break;
			case 6:
				sc = new Vector3 (50, 65, 1);
				break;
			case 7:
				sc = new Vector3 (50, 67, 1);
				break;
			case 8:
				sc = new Vector3 (50, 68, 1);
				break;		
			case 9:
				sc = new Vector3 (91, 69, 1);
				break;		
			case 10:
				sc = new Vector3 (72, 67, 1);
				break;		
			case 11:
				sc = new Vector3 (85, 67, 1);
				break;		
			}
			GetComponent<UIButtonScale>().enabled = true;
		}

		_btnIcon.gameObject.transform.localScale = sc;		
	}
	protected override void OnPress (bool isDown)
	{
		// Level 0 is always playable; every other level needs a status above Locked.
		if ((_level == 0) || (_levelStatus > (int)GUI_02_Icon.LevelStatusOptions.Locked)) {
			base.OnPress (isDown);
		}
	}
	
	protected override void OnHover (bool isOver)
	{
		if ((_level == 0) || (_levelStatus > (int)GUI_02_Icon.LevelStatusOptions.Locked)) {
			base.OnHover (isOver);
		}
	}
	
	private void OnClick ()
	{
		if ((_level == 0) || (_levelStatus > (int)GUI_02_Icon.LevelStatusOptions.Locked)) {
			GUIRoot.Instance.NewLevel (_level);
		}
	}
}
