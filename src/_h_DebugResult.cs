/*
 * Writes the given text into this object's TextMesh and enables its MeshRenderer.
 */
using UnityEngine;

public class _h_DebugResult : MonoBehaviour
{
	
	// Use this for initialization
	public _h_DebugResult ( )
	{
	
	}
	
	public void ShowResult (string result)
	{
		this.gameObject.GetComponent<TextMesh> ().text = result;
		this.gameObject.GetComponent<MeshRenderer> ().enabled = true;
	}
}
