/*
 * Shows GameProgress's score for this level as a zero-padded label, refreshed on every UpdateGUI
 * broadcast.
 */
using UnityEngine;

public class GUI_02_LevelScore : MonoBehaviour
{	
	private int _level = 0;
	
	private UILabel _score;
	
	private bool initialized = false;
		
	void Start ()
	{
		string[] tSplit = transform.parent.name.Split (new char[] { '_' });
		_level = int.Parse (tSplit [tSplit.Length - 1]);
		UILabel [] children = transform.GetComponentsInChildren<UILabel> ();
		foreach (UILabel comp in children) {
			if (comp.name == "score") {
				_score = comp;				
			}			
		}
		_score.text = string.Empty;
		initialized = true;
		// initialized is already true at this point, so UpdateGUI does not call back into Start.
		UpdateGUI (); 
	}
	
	void UpdateGUI ()
	{
		if (!initialized) {
			Start ();
		}
		if (GameProgress.Instance.LevelScores.Length <= _level) {
			_score.text = string.Empty;
			return;
		}
		_score.text = GameProgress.Instance.LevelScores [_level].ToString ();
		// Positive scores are padded to four digits, so 42 shows as 0042; longer numbers stay as
		// they are. A zero score shows nothing.
		if(GameProgress.Instance.LevelScores[_level] > 0 ) {
			while (_score.text.Length < 4) {
				_score.text = "0"+_score.text;
			}
		} else {
			_score.text = string.Empty;
		}
	}
}
