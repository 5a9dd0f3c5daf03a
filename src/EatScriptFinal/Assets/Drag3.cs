/*
 * Lets the player drag this object with the mouse. On press it stores the offset from the cursor's
 * world point to the object, on each drag frame it moves the object to the cursor plus that
 * offset, and on release it shows the cursor again, which press had hidden. Each step raises its
 * matching event only when something has subscribed.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag3 : MonoBehaviour
{
	#region Events

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	#endregion
	Vector3 screenPoint;
	Vector3 offset;

	void OnMouseDown()
	{
		// Storing this offset keeps the object from jumping so its pivot sits under the cursor
		// when dragging starts.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		Cursor.visible = false;

		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}

	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
