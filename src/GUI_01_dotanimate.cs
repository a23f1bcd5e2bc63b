/*
 * Hides its sprite, then shows it again after a delay set by the digit at the end of the object's
 * name.
 */
using UnityEngine;

public class GUI_01_dotanimate : MonoBehaviour 
{
	private int _idx = 0;
	private float _startTime = 0.2f;
	
	// Use this for initialization
	void Start () 
	{
		// A name ending in 3 shows after 0.6 s. A name ending in a non-digit makes int.Parse
		// throw.
		_idx = int.Parse(gameObject.name.Substring(gameObject.name.Length-1, 1));
		gameObject.GetComponent<UISprite>().enabled = false;
		this.Invoke("toggle", _idx * _startTime);
	}
	
	private void toggle()
	{
		gameObject.GetComponent<UISprite>().enabled = true;
	}
	
	void Update () 
	{
	}
}
