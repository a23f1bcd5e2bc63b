/*
 * Shows a level's star rating on the selection screen. Awake reads the level from the parent's
 * name and finds the stars and stars_bg sprites. Each UpdateGUI broadcast then picks a star sprite
 * and size from GameProgress.LevelStatus.
 */
using UnityEngine;

public class GUI_02_LevelRating : MonoBehaviour {		
	private int _starRating = 0;
	private int _level = 0;
	private UISprite _stars;
	private UISprite _stars_bg;
	
	private bool initialized = false;
	
	private Vector3 resetScale = Vector3.zero;	
	private Vector3 resetStarsBg = Vector3.zero;
	
	void Awake()
	{
		// The number after the last underscore in the parent's name is the level index.
		string[] tSplit = transform.parent.name.Split(new char[]{'_'});
		_level = int.Parse(tSplit[tSplit.Length-1]);
		UISprite [] children = transform.GetComponentsInChildren<UISprite>();
		foreach (UISprite comp in children) {			
			if (comp.name == "stars") {
				_stars = comp;
			}	
			if (comp.name == "stars_bg") {
				_stars_bg = comp;
			}					
		}
		resetScale = this.gameObject.transform.localScale;
		// Keeps the background's authored scale so it can be restored after being hidden at zero
		// scale.
		resetStarsBg = _stars_bg.gameObject.transform.localScale;
		initialized = true;	
	}
	
	void UpdateGUI()
	{
		if (!initialized) {
			Awake ();
		}
		// LevelStatus is indexed directly, so _level must lie within the array.
		_starRating = GameProgress.Instance.LevelStatus[_level];
		switch (_starRating) {
		// A status of -1 hides both sprites.
		case -1:
			_stars_bg.gameObject.transform.localScale = Vector3.zero;
			_stars.gameObject.transform.localScale = Vector3.zero;
			break;
		case 0:			
			// Status 0 shows only the background, and only once the level has a nonzero score. In
			// that case the stars sprite keeps whatever scale it had before.
			if (GameProgress.Instance.LevelScores[_level] == 0) {
				_stars_bg.gameObject.transform.localScale = Vector3.zero;
				_stars.gameObject.transform.localScale = Vector3.zero;
			}
			else {
				_stars_bg.gameObject.transform.localScale = resetStarsBg;
			}
			break;
		case 1:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_1stars";
			// The widths 80, 121 and 162 grow by 41 for each extra star.
			_stars.gameObject.transform.localScale = new Vector3(80,76,1);
			break;
		case 2:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_2stars";
			_stars.gameObject.transform.localScale = new Vector3(121,76,1);
			break;
		case 3:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_3stars";		
			_stars.gameObject.transform.localScale = new Vector3(162,76,1);
			break;
		default:
			break;
		}
	}	
}
