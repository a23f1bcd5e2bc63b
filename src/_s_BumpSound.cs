/*
 * Plays a bump sound when this trigger meets another collider while the player moves at
 * minTriggerVelocity or faster. The volume comes from the speed sampled on the previous physics
 * step, and the sound is tagged with the name of the level object hit.
 */
using UnityEngine;

public class _s_BumpSound : MonoBehaviour
{
	private _g_PlayerController playerScript;
	private float minTriggerAngle = 30f;
	private float minTriggerVelocity = 5f;
	private float angleBetween;
	private float lastVelocity;
	private bool hasInit;
	private string lastCollision = string.Empty;
	private float maxVelocity = 60f;
	
	/// <summary>
	/// Run by LevelMain's Init broadcast. Until it runs, FixedUpdate does nothing.
	/// </summary>
	private void Init ()
	{
		hasInit = true;
		playerScript = GameObject.Find ("__player").GetComponent<_g_PlayerController> ();
	}
	
	void FixedUpdate ()
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		
		if (!hasInit) {
			return;
		}
		// Sampled on every physics step, so the value used on entry is the previous step's speed
		// rather than the current one.
		lastVelocity = playerScript.rb.velocity.magnitude;
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		
		if (playerScript.rb.velocity.magnitude >= minTriggerVelocity) {
			if (LevelMain.Instance.MainObjects.ContainsKey(collider.GetInstanceID())) {
					lastCollision = LevelMain.Instance.MainObjects[collider.GetInstanceID()].name;
					
			}
			else {
				lastCollision = string.Empty;
			}

			// Maps lastVelocity from the 0 to 60 range onto 0 to 1. The name is empty for
			// colliders that LevelMain did not index.
			SoundManager.Instance.EventCall ("bump", MathHelp.Remap (lastVelocity, 0f, maxVelocity, 0f, 1f), lastCollision);
		}
	}
}
