// Stand-ins for 2D Toolkit's tk2dSprite and tk2dButton (outside code that can't be had here). No art is drawn:
// a sprite keeps its name, colour and sorting order, and a tap on an enabled button sends its ActionUp message
// to its target object's behaviours.
using UnityEngine;

public class tk2dSprite : Component
{
	internal string spriteName;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int SortingOrder { get; set; }

	public void SetSprite(string newName)
	{
		if (newName != spriteName) Engine.Print(name, "sprite " + newName);
		spriteName = newName;
	}
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionUp;

	internal void Tap()
	{
		if (enabled) targetObject.SendMessage(ActionUp);
		else Engine.Print(name, "button is off");
	}
}
