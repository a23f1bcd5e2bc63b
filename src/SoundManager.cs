using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public bool Mute = false;

	private AudioSource moveSound;
	private AudioSource eventSound;

	private static SoundManager _instance;
	public static SoundManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SoundManager)) as SoundManager;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		moveSound = gameObject.AddComponent<AudioSource> ();
		moveSound.clip = Resources.Load ("move", typeof(AudioClip)) as AudioClip;
		moveSound.loop = true;
		eventSound = gameObject.AddComponent<AudioSource> ();
	}

	public void EventCall (string evt, float volume = 1f, string objectName = "")
	{
		if (!Mute) {
			eventSound.PlayOneShot (Resources.Load (evt + objectName, typeof(AudioClip)) as AudioClip, volume);
		}
	}

	public void PlayerMove (float volume)
	{
		moveSound.volume = Mute ? 0f : volume;
		if (moveSound.volume == 0f) {
			moveSound.Stop ();
		}
		else if (!moveSound.isPlaying) {
			moveSound.Play ();
		}
	}
}
