using UnityEngine;

public class _g_PlayerController : MonoBehaviour
{
	public Rigidbody rb;

	void Awake ()
	{
		rb = GetComponent<Rigidbody> ();
	}
}
