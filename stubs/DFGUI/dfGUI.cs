// A small stand-in for Daikon Forge GUI: the controls the game's scripts set and read, with no drawing.
// A click is DF-GUI's input calling a script's public OnClick(dfControl, dfMouseEventArgs); the host does the same.
using System;
using UnityEngine;

public class dfEventCategoryAttribute : Attribute
{
	public dfEventCategoryAttribute(string category) { }
}

public class dfMouseEventArgs { }

public class dfTouchEventArgs { }

public class dfDragEventArgs { }

public class dfFocusEventArgs { }

public class dfControl : MonoBehaviour
{
	public Vector3 Position;
	public int zindex;
}

public class dfSprite : dfControl
{
	public string SpriteName = "";
	public float FillAmount = 1;
}

public class dfTextbox : dfControl
{
	public string Text = "";
}

public class dfLabel : dfControl
{
	public string Text = "";
}

public class dfTweenVector3 : MonoBehaviour
{
	public bool IsPlaying;

	public void Play() { IsPlaying = true; }
}
