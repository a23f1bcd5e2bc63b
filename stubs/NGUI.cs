// Stand-in for NGUI, the Unity GUI package that can't be had here: only the widgets the game's scripts touch.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIPanel : MonoBehaviour
{
}

public class UIButtonScale : MonoBehaviour
{
}
