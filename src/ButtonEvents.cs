/*
 * UI click handler that loads the StageSelect scene, whatever control or mouse data it receives.
 */
using UnityEngine;

public class ButtonEvents : MonoBehaviour {
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		Application.LoadLevel ("StageSelect");
	}
}
