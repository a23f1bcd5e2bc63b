/*
 * The root object of each level. When no Main exists, Awake pauses time and loads through
 * SceneManager. LevelInit indexes every child collider by instance ID into MainObjects and then
 * broadcasts Init to the children; LevelRun broadcasts Run.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMain : MonoBehaviour
{
	public string myName = "LevelMain";
	 
	private Dictionary<int, GameObject> _mainObjects = new Dictionary<int, GameObject> ();

	private static LevelMain _instance;
	public Material lightMat;
	
	public Dictionary<int, GameObject> MainObjects {
		get {
			return _mainObjects;	
		}
	}
	
	public static LevelMain Instance {
		get {
			if (_instance == null) {
					_instance = FindObjectOfType (typeof(LevelMain)) as LevelMain;
			}
			return _instance;
		}
	}
	
	public GameManager.LevelTestModes currentTestMode;

	
	void Awake ()
	{
		Main sceneMain = FindObjectOfType (typeof(Main)) as Main;
		// Without a Main in the scene, time is paused and GameManager.LoadedFromLevel is set
		// before SceneManager loads using currentTestMode.
		if (sceneMain == null) {
			TimeManager.TimePaused (true);
			GameManager.LoadedFromLevel = true;
			SceneManager.Instance.LoadFromLevel (currentTestMode);
		}
	}

	public void LevelInit ()
	{
		foreach (Collider levelCollider in GetComponentsInChildren<Collider> ()) {
			// The keys are collider instance IDs, matching how _s_BumpSound looks up the name of
			// what it hit.
			_mainObjects [levelCollider.GetInstanceID ()] = levelCollider.gameObject;
		}
		this.BroadcastMessage ("Init", SendMessageOptions.DontRequireReceiver);
	}

	public void LevelRun ()
	{
		this.BroadcastMessage ("Run", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Kill ()
	{
		
	}	
}
