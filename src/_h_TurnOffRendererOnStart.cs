/*
 * Disables this object's MeshRenderer at Start, so it is hidden while the object stays active.
 */
using UnityEngine;

public class _h_TurnOffRendererOnStart : MonoBehaviour
{
	
	// Use this for initialization
	public _h_TurnOffRendererOnStart ( )
	{
	
	}

	void Start ()
	{
		this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
	}
}
