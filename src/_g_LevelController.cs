using UnityEngine;

public class _g_LevelController : MonoBehaviour
{
	public static bool GUITouch = false;
}
