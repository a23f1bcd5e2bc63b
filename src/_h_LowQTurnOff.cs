/*
 * On the Init broadcast, destroys its own object when Main reports a slow device.
 */
using UnityEngine;

public class _h_LowQTurnOff : MonoBehaviour
{
	
	// Use this for initialization
	public _h_LowQTurnOff ( )
	{
	
	}
	
	void Init ()
	{
		if (Main.Instance.slowDevice) {
			Destroy (this.gameObject);
		}
	}
}
