/*
 * On a mouse press, converts the cursor to a world point. If that point lies inside a fixed
 * rectangle, it clones the DepthMask object there, adds one to the shared GameManager eatCount and
 * plays the EatSound audio. It then hides the cursor and raises the down event if subscribed.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class EatScriptFinal2 : MonoBehaviour
{
	#region Events

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	#endregion
	Vector3 screenPoint;
	Vector3 offset;

	int i;

	void OnMouseDown()
	{

		offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Bounds are exclusive, so a press at exactly x 2.19 counts no bite.
		if(offset.x < 2.19f && offset.x > -1.97f && offset.y < 2.68f && offset.y > -3.78f)
		{
			Debug.Log("start in eat rect");
			Instantiate(GameObject.Find("DepthMask"), new Vector3(offset.x , offset.y, 0), Quaternion.identity);
			GameManager.Instance.eatCount++;
			GameObject.Find("EatSound").GetComponent<AudioSource>().Play();


		}


		Cursor.visible = false;

		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
}
