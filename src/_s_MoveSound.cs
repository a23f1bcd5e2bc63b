/*
 * While a collider stays in the trigger, passes SoundManager.PlayerMove the player's speed mapped
 * from 0 to 60 onto 0 to 1. It passes 0 below a speed of 0.2 and on exit.
 */
using UnityEngine;

public class _s_MoveSound : MonoBehaviour
{
	private _g_PlayerController playerScript;
	private float maxVelocity = 60f;
	
	/// <summary>
	/// Called by LevelMain's Init broadcast to find the player object.
	/// </summary>
	private void Init ()
	{
		playerScript = GameObject.Find ("__player").GetComponent<_g_PlayerController> ();
	}

	void OnTriggerStay (Collider collider)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		
		if (playerScript.rb.velocity.magnitude > 0.2f) {
			SoundManager.Instance.PlayerMove (MathHelp.Remap (playerScript.rb.velocity.magnitude, 0f, maxVelocity, 0f, 1f));
		}
		else {
			SoundManager.Instance.PlayerMove (0f);
		}
	}
	
	void OnTriggerExit (Collider collider)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		SoundManager.Instance.PlayerMove (0f);
	}
}
