using UnityEngine;

public class Main : MonoBehaviour
{
	public bool slowDevice = false;

	private static Main _instance;
	public static Main Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Main)) as Main;
			}
			return _instance;
		}
	}

	void Start ()
	{
		if (GUIRoot.Instance) {
			GUIRoot.Instance.Init ();
		}
		if (GameManager.LoadedFromLevel) {
			GameManager.Instance.StartLevel ();
		}
		else if (GUIRoot.Instance) {
			GUIRoot.Instance.TriggerEvent ("readyToPlay");
		}
	}
}
