/*
 * Makes a collider-equipped object follow the mouse while keeping the grab offset, and raises
 * three events on press, on each drag frame and on release. Behaviour then branches on the
 * object's name. Ingredients, the mould and the bowl snap into place once dragged inside a fixed
 * rectangle: they remove their own Drag, tween to a set pose and notify Scene1 or Scene2. The
 * spoon instead stirs on each drag frame until the dough layer is opaque, then adds a Drag to the
 * bowl, which continues the chain. On release, some named objects tween back to a rest position.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	
	/// <summary>
	/// Only its z is read, as the depth handed to ScreenToWorldPoint on press and drag.
	/// </summary>
	private Vector3 screenPoint;
	
	/// <summary>
	/// Object position minus the cursor's world point at press, so the object does not jump its
	/// centre onto the cursor; e.g. object at (1,0) and press at (0.5,0) give (0.5,0), and a cursor
	/// at (2,0) then places it at (2.5,0).
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Each of the three events is invoked only when something has subscribed, so an object with no
	/// listeners still drags.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	void OnMouseDown()
	{
		
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Hidden for the whole drag and shown again in OnMouseUp.
		Cursor.visible = false;
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}


		// Grabbing the mould stops the pulsing hint, slides the oven front to a set local spot
		// after 0.1 s, and parks the hint at a fixed position.
		if (transform.name == "Mould") {
			
			iTween.Stop(GameObject.Find("Indication"), "MoveTo");
			iTween.MoveTo(GameObject.Find("OvenFront") , iTween.Hash( "x" , -0.1247838f , "y" , -3.477427f , "time" , .2f , "delay" , .1f , "islocal" , true , "easetype" , iTween.EaseType.linear));
			GameObject.Find ("Indication").transform.position = new Vector2 (4.64f, -1.384476f);
		}


		
	}
	
	
	void OnMouseDrag()
	{
		
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		transform.position = curPosition;


		// Drop test uses strict bounds (x between -2.15 and 2.05, y between -3.36 and 0.20).
		// Destroy is deferred to the end of the frame, so the rest of this method and
		// ActionMoveEvent still run. With the component gone, OnMouseUp no longer reaches it, so
		// the return tween there does not undo the snap.
		if (transform.name == "Flour") {

			if (gameObject.transform.position.x > -2.15f && gameObject.transform.position.x < 2.05f
				&& gameObject.transform.position.y > -3.36f && gameObject.transform.position.y < 0.20f ) {
					Destroy (gameObject.GetComponent<Drag> ());
					iTween.MoveTo (gameObject, iTween.Hash ("x", 1.310443f, "y", 0.04551411f, "time", .2f, "delay", .1f, "islocal", true, "easetype", iTween.EaseType.spring));
					iTween.RotateTo (gameObject, iTween.Hash ("z", 63.92f, "time", .1f, "easetype", iTween.EaseType.linear));
					GameObject.Find ("Scene1").GetComponent<Scene1> ().AddFlour ();
				} 
		}
		// Sugar and Milk share Flour's rectangle, snap pose and tilt; only the Scene1 method
		// called differs.
		if (transform.name == "Sugar") {

			if (gameObject.transform.position.x > -2.15f && gameObject.transform.position.x < 2.05f
				&& gameObject.transform.position.y > -3.36f && gameObject.transform.position.y < 0.20f ) {
				Destroy (gameObject.GetComponent<Drag> ());
				iTween.MoveTo (gameObject, iTween.Hash ("x", 1.310443f, "y", 0.04551411f, "time", .2f, "delay", .1f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.RotateTo (gameObject, iTween.Hash ("z", 63.92f, "time", .1f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("Scene1").GetComponent<Scene1> ().AddSugar ();
			}
		}
		if (transform.name == "Milk") {

			if (gameObject.transform.position.x > -2.15f && gameObject.transform.position.x < 2.05f
				&& gameObject.transform.position.y > -3.36f && gameObject.transform.position.y < 0.20f ) {
				Destroy (gameObject.GetComponent<Drag> ());
				iTween.MoveTo (gameObject, iTween.Hash ("x", 1.310443f, "y", 0.04551411f, "time", .2f, "delay", .1f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.RotateTo (gameObject, iTween.Hash ("z", 63.92f, "time", .1f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("Scene1").GetComponent<Scene1> ().AddMilk ();
			}
		}
		// The egg takes two tweens, the second delayed 0.4 s so it starts after the first 0.2 s
		// move has ended.
		if (transform.name == "Egg") {
			
			if (gameObject.transform.position.x > -2.15f && gameObject.transform.position.x < 2.05f
				&& gameObject.transform.position.y > -3.36f && gameObject.transform.position.y < 0.20f ) {
					Destroy (gameObject.GetComponent<Drag> ());
					iTween.MoveTo (gameObject, iTween.Hash ("x", 0.5152227f, "y", -0.8440362f, "time", .2f, "islocal", true, "easetype", iTween.EaseType.spring));
					iTween.MoveTo (gameObject, iTween.Hash ("x", 0.38f, "y", 0.74f, "time", .2f, "delay", .4f, "islocal", true, "easetype", iTween.EaseType.spring));
					GameObject.Find ("Scene1").GetComponent<Scene1> ().AddEgg ();
				}
		}
		// The spoon never removes itself on entry; each drag frame inside its own smaller
		// rectangle advances the stir one step.
		if (transform.name == "Spoon") {

			if (gameObject.transform.position.x > -2.04f && gameObject.transform.position.x < 1.87f
				&& gameObject.transform.position.y > -2.38f && gameObject.transform.position.y < -0.74f ) {
					gameObject.GetComponent<tk2dSprite> ().SetSprite ("Spoon-2");
					// Per frame, three layers lose 0.008 alpha and Bowl_Dough gains 0.008, with
					// RGB forced to white; if the dough starts transparent, about 125 frames in
					// the area make it opaque.
					GameObject.Find ("BowlEgg").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("BowlEgg").GetComponent<tk2dSprite> ().color.a - 0.008f);
					GameObject.Find ("SugarLayer").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("SugarLayer").GetComponent<tk2dSprite> ().color.a - 0.008f);
					GameObject.Find ("FlourLayer").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("FlourLayer").GetComponent<tk2dSprite> ().color.a - 0.008f);
					GameObject.Find ("Bowl_Dough").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("Bowl_Dough").GetComponent<tk2dSprite> ().color.a + 0.008f);

					// Once the dough is opaque, the spoon stops being draggable, both bowls shrink
					// and slide aside, and the bowl gains a Drag so it can be poured next.
					if (GameObject.Find ("Bowl_Dough").GetComponent<tk2dSprite> ().color.a >= 1f) {
					Destroy (GameObject.Find ("Spoon").GetComponent<Drag> ());
						iTween.MoveTo (gameObject, iTween.Hash ("x", 4.76f, "y", -0.8169416f, "time", .2f, "delay", .4f, "islocal", true, "easetype", iTween.EaseType.linear));
						iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x", 1.56f, "y", -1.54f, "time", .2f, "delay", .4f, "islocal", true, "easetype", iTween.EaseType.linear));
						iTween.ScaleTo (GameObject.Find ("Bowl"), iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 1f), "time", .2f, "delay", .3f, "easetype", iTween.EaseType.linear));

						iTween.MoveTo (GameObject.Find ("Bowl2"), iTween.Hash ("x", -1.64f, "y", -2.050892f, "time", .2f, "delay", .4f, "islocal", true, "easetype", iTween.EaseType.linear));
						iTween.ScaleTo (GameObject.Find ("Bowl2"), iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 1f), "time", .2f, "delay", .3f, "easetype", iTween.EaseType.linear));
					GameObject.Find ("Bowl").AddComponent<Drag> ();
				}

			} else {
				// Outside the stir area the spoon shows its other sprite, so the sprite tracks
				// whether it is over the bowl.
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("Spoon-1");
			}
		}
		// Dropping the mould in its rectangle halves its scale, settles it and calls
		// Scene2.OvenButton2.
		if (transform.name == "Mould") {

			if (gameObject.transform.position.x > -2.05f && gameObject.transform.position.x < 2.03f
				&& gameObject.transform.position.y > -1.82f && gameObject.transform.position.y < 0.82f ) {
					Destroy (gameObject.GetComponent<Drag> ());


					iTween.ScaleTo (gameObject, iTween.Hash("scale", new Vector3 (0.5f, 0.5f, 1f), "time" , 0.4f , "easetype" ,iTween.EaseType.linear));
					iTween.MoveTo (gameObject, iTween.Hash ("x", -0.03130582f, "y", -0.69f, "time", .4f, "islocal", true, "easetype", iTween.EaseType.spring));



					GameObject.Find ("Scene2").GetComponent<Scene2> ().OvenButton2 ();
				} 
		}
		// The bowl's rectangle lies left of centre; dropping it there tilts it, starts the dough
		// particles and calls Scene1.DoughMixing.
		if (transform.name == "Bowl") {

			if (gameObject.transform.position.x > -3.03f && gameObject.transform.position.x < 0.13f
				&& gameObject.transform.position.y > -2.73f && gameObject.transform.position.y < -0.41f ) {
					Destroy (gameObject.GetComponent<Drag> ());
					iTween.MoveTo (gameObject, iTween.Hash ("x", -0.03262661f, "y", -0.3620858f, "time", .1f, "islocal", true, "easetype", iTween.EaseType.spring));
					iTween.RotateTo (gameObject, iTween.Hash ("z", 46.8f, "time", .1f, "easetype", iTween.EaseType.linear));
					GameObject.Find ("DoughParticls").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("Scene1").GetComponent<Scene1> ().DoughMixing ();
				} 
		}



		// Raised after every name check, including on the frame an object removed its own Drag.
		if (ActionMoveEvent != null)
			{
				ActionMoveEvent();
			}
		
	}
	
	
	
	/// <summary>
	/// Only Flour, Sugar, Milk, Tray, Spoon and Bowl have a return tween, and each tween fires only
	/// while this component still exists on the object.
	/// </summary>
	void OnMouseUp()
	{

		Cursor.visible = true;

		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		if (transform.name == "Flour") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.85f, "y", 1.88f, "time", .4f, "islocal", true, "easetype", iTween.EaseType.spring));
		}	

		if (transform.name == "Sugar") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.85f, "y", 1.88f, "time", .4f, "islocal", true, "easetype", iTween.EaseType.spring));
		}	


		if (transform.name == "Milk") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.85f, "y", 1.88f, "time", .4f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
		if (transform.name == "Tray") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", -0.03130579f, "y", -2.598391f, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear));
		}	
		if (transform.name == "Spoon") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.425014f, "y", 1.126617f, "time", .2f, "islocal", true, "easetype", iTween.EaseType.spring));
		}	
		if (transform.name == "Bowl") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.56f, "y", -1.54f, "time", .2f, "islocal", true, "easetype", iTween.EaseType.spring));
		}	

	}
	
}
