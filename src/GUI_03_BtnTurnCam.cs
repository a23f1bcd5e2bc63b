using UnityEngine;

// Shown and hidden as the target camera button is.
public class GUI_03_BtnTurnCam : GUI_03_BtnTargetCam
{
}
