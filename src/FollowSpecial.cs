/*
 * Follows the target like a plain follower, but computes the next position into tempPos and then
 * writes it to the transform. It also has helpers that keep a float list at a fixed length and
 * take its mean.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowSpecial : MonoBehaviour
{
	public GameObject target;
	public float followSpeed = 0.3f;
	public Vector3 targetOffset = Vector3.zero;
	public float maxDistance = 100000000000000000.0f;
	
	private Vector3 offset;
	private List<float> posList;
	private Vector3 tempPos = Vector3.zero;
	
	void Init ()
	{
		posList = new List<float> ();	
	}
	
	public void Update ()
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		
		offset = target.transform.position - this.transform.position;
		if (offset.magnitude > maxDistance) {
			tempPos = target.transform.position + targetOffset;
		}
		else {
			tempPos = this.transform.position + (offset + targetOffset) * followSpeed;
		}
		this.transform.position = this.tempPos;
	}

	/// <summary>
	/// When the list holds exactly len items, the last one is dropped before the new value goes in
	/// at index 0. This keeps the newest value first.
	/// </summary>
	void InsertList (List<float> li, float fl, int len)
	{
		if (li.Count == len) {
			li.RemoveAt (len - 1);
		}
		li.Insert (0, fl);
	}
	
	float MiddleList (List<float> li)
	{
		float result = 0f;
		for (int i = 0; i < li.Count; i++) {
			result += li [i] ;
		}
		// Returns the plain mean of the entries. An empty list divides 0 by 0 and gives NaN.
		return result / li.Count;
	}
}
