/*
 * Moves this object toward a target on each Update. Once the target is farther away than
 * maxDistance, it jumps straight to the target's position plus targetOffset instead.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public GameObject target;
	public float followSpeed = 0.3f;
	public Vector3 targetOffset = Vector3.zero;
	public float maxDistance = 100000000000000000.0f;
	
	private Vector3 offset;
	
	void Update ()
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		
		offset = target.transform.position - this.transform.position;
		if (offset.magnitude > maxDistance) {
			this.transform.position = target.transform.position + targetOffset;
		}else {
			// Covers the fraction followSpeed of the remaining gap on each Update. With a gap of
			// 10 and a speed of 0.3, the object moves 3 units.
			this.transform.position += (offset + targetOffset) * followSpeed;
		}
	}
}
