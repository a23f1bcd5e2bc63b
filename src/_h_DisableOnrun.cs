using UnityEngine;

public class _h_DisableOnrun : MonoBehaviour
{
	
	// Use this for initialization
	public _h_DisableOnrun ( )
	{
	
	}
	
	/// <summary>
	/// Deactivates this object when an Init message arrives.
	/// </summary>
	void Init ()
	{
		this.transform.gameObject.SetActive (false);		
	}
}
