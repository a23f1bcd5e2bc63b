using UnityEngine;

public class GUI_02_Icon : MonoBehaviour
{
	public enum LevelStatusOptions { Locked = -1 }
}
