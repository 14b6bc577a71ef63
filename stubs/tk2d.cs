// Plain stand-in for 2D Toolkit's sprite and button: the sprite keeps the name it was set to and its colour,
// the button whether it takes presses.
using UnityEngine;

public class tk2dSprite : Behaviour {
	public Color color = new Color(1, 1, 1, 1);
	internal string spriteName;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dButton : Behaviour { }
