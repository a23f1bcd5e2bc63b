using UnityEngine;

public class GUI_Btn : MonoBehaviour
{
	protected virtual void OnPress (bool isDown)
	{
		if (isDown) {
			SoundManager.Instance.EventCall ("press");
		}
	}

	protected virtual void OnHover (bool isOver)
	{
	}
}
