/*
 * Runs the decorating stage. Four panels are switched by tab buttons or stepped through by
 * MoveButton_Func. Choosing a cake enables a rub-off mask of 193 children that Update clears one
 * raycast hit at a time, filling a bar, and 190 hits reveal the cake and show NextBtn. Doll, tray
 * and topping choices spawn prefabs at the cursor inside collector objects and tween them into
 * place. Progress is kept as flags and counters on GameManager.Instance; once all four choice
 * flags are set, Update brings the eat button on screen a single time. Scene changes wait in
 * coroutines so the click sound can play first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class Scene3 : MonoBehaviour {


	/// <summary>
	/// Read by the three spawning Choose_ methods to turn the cursor into the world point where a
	/// new item appears.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;

	/// <summary>
	/// CakePanelButton, DollPanelButton, ToppingPanelButton and TrayPanelButton activate indices 0,
	/// 1, 2 and 3 respectively, hiding the other three.
	/// </summary>
	public GameObject[] btnsArray;
	public GameObject[] btnsArray2;
	public Color[] colors;
	public GameObject cake2;
	/// <summary>
	/// The doll, tray and topping arrays are indexed by the chosen number minus one, so choice 1
	/// maps to element 0.
	/// </summary>
	public GameObject[] dollarray;
	public GameObject[] traysArray;
	public GameObject[] topingArray;

	/// <summary>
	/// Holds the last bar fill computed from hitcount.
	/// </summary>
	private float valueFill;

	public GameObject panelObj;

	[SerializeField] private GameObject NextBtn;
	[SerializeField] private GameObject UiBar;

	private GameObject myDoll;



	/// <summary>
	/// Clears the shared GameManager counters and flags so this stage starts with no choice or rub
	/// progress, hides the bar and NextBtn, and opens the cake panel.
	/// </summary>
	void Start () {
		GameObject.Find("RedBar").GetComponent<Image>().fillAmount = 0;
		UiBar.SetActive(false);

		NextBtn.SetActive(false);
		GameManager.Instance.cake_num = 0;

		GameManager.Instance.hitcount = 0;
		GameManager.Instance.clickCount = 0;
		GameManager.Instance.bolcheck = false;
		GameManager.Instance.doll_num = 0;

		GameManager.Instance.maskChek = false;
		GameManager.Instance.cakebol = false;
		GameManager.Instance.dollbol = false;
		GameManager.Instance.topingbol = false;
		GameManager.Instance.traybol = false;
		GameManager.Instance.moveCount = 0;
		GameManager.Instance.eatCount = 0;
		GameManager.Instance.breakbol = false;

		panelObj.SetActive(true);

		// The 0.01 s tweens make Cake full size and Cake2 invisible almost at once.
		iTween.ScaleTo(GameObject.Find("Cake") , iTween.Hash( "scale" , new Vector3(1f, 1f, 1f) , "time" , .01f , "easetype" , iTween.EaseType.linear ));
		iTween.ScaleTo(GameObject.Find("Cake2") , iTween.Hash( "scale" , new Vector3(0f, 0f, 1f) , "time" , .01f , "easetype" , iTween.EaseType.linear ));
        btnsArray[0].SetActive(true);

	}


	/// <summary>
	/// Each call advances one step: counts 1, 2 and 3 show panels 1, 2 and 3. The third also
	/// destroys NextBtn, and counts past 3 match no branch.
	/// </summary>
	public void MoveButton_Func(){
		GameManager.Instance.moveCount = GameManager.Instance.moveCount + 1;
		if(GameManager.Instance.moveCount == 1){
			btnsArray[0].SetActive(false);
			btnsArray[1].SetActive(true);

			btnsArray[2].SetActive(false);
			btnsArray[3].SetActive(false);


			UiBar.SetActive(false);

		}

		if(GameManager.Instance.moveCount == 2){

			btnsArray[0].SetActive(false);
			btnsArray[1].SetActive(false);

			btnsArray[2].SetActive(true);
			btnsArray[3].SetActive(false);


		}

		if(GameManager.Instance.moveCount == 3){

			btnsArray[0].SetActive(false);
			btnsArray[1].SetActive(false);

			btnsArray[2].SetActive(false);
			btnsArray[3].SetActive(true);

            Destroy(NextBtn.gameObject);


        }




    }

	/// <summary>
	/// The tab buttons set the visible panel directly and play the selection sound; moveCount is
	/// left unchanged.
	/// </summary>
	public void CakePanelButton(){
		btnsArray[0].SetActive(true);

		btnsArray[1].SetActive(false);
		btnsArray[2].SetActive(false);
		btnsArray[3].SetActive(false);

		GameObject.Find ("SlctnSound").GetComponent<AudioSource> ().Play ();

	}
	public void DollPanelButton(){
		btnsArray[0].SetActive(false);

		btnsArray[1].SetActive(true);
		btnsArray[2].SetActive(false);
		btnsArray[3].SetActive(false);
		GameObject.Find ("SlctnSound").GetComponent<AudioSource> ().Play ();

	}
	public void ToppingPanelButton(){
		btnsArray[0].SetActive(false);
		btnsArray[1].SetActive(false);

		btnsArray[2].SetActive(true);
		btnsArray[3].SetActive(false);
		GameObject.Find ("SlctnSound").GetComponent<AudioSource> ().Play ();

	}
	public void TrayPanelButton(){
		btnsArray[0].SetActive(false);
		btnsArray[1].SetActive(false);
		btnsArray[2].SetActive(false);

		btnsArray[3].SetActive(true);

		GameObject.Find ("SlctnSound").GetComponent<AudioSource> ().Play ();

	}


	/// <summary>
	/// Selects cake sprite "C" plus the number, and restarts rubbing: hitcount returns to 0 and
	/// bolcheck lets Update take hits.
	/// </summary>
	public void Choose_Cake(int cakes){

		GameObject.Find ("ClickSound2").GetComponent<AudioSource> ().Play ();
		
		// Places the hint and starts it ping-ponging toward the cake after 0.3 s.
		GameObject.Find ("Indication").transform.position = new Vector2 (1.05936f, -1.641787f);

		iTween.MoveTo(GameObject.Find ("Indication"), iTween.Hash("x", -0.08998871f, "y", -2.78963f, "time", 0.4f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

        GameManager.Instance.cake_num = cakes;
		GameManager.Instance.clickCount +=  1;

		GameManager.Instance.bolcheck = true;

		GameManager.Instance.hitcount = 0;

		// Hides all mask pieces, then the branches below show all 193 again; ChildMask needs at
		// least 193 children.
		ResetChild_Mask();


		if(GameManager.Instance.clickCount == 1){
			GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite("C" + GameManager.Instance.cake_num);
			for (int i = 0; i < 193; i++) {
				GameObject.Find("ChildMask").transform.GetChild(i).transform.gameObject.SetActive (true);
			}


		}


		// On a repeat choice, Cake1 and, after a finished rub, cake2 return to full scale, and the
		// hint started above is stopped and parked at x -5.32.
		if(GameManager.Instance.clickCount > 1){

		
			GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite("C" + GameManager.Instance.cake_num);
			for (int i = 0; i < 193; i++) {
				GameObject.Find("ChildMask").transform.GetChild(i).transform.gameObject.SetActive (true);
			}

			GameObject.Find("Cake1").transform.localScale = new Vector2(1f,1f);

			if(GameManager.Instance.maskChek == true){
				cake2.transform.localScale = new Vector2(1f,1f);
			}

			GameObject.Find ("Indication").transform.position = new Vector2 (-5.32f, -2.78963f);

			iTween.Stop(GameObject.Find ("Indication"),"MoveTo");
		}


		UiBar.SetActive(true);

		// Each new cake restarts the bar at empty.
		GameObject.Find("RedBar").GetComponent<Image>().fillAmount = 0;


		
	}

	void ResetChild_Mask(){
		for (int i = 0; i < 193; i++) {
			GameObject.Find("ChildMask").transform.GetChild(i).transform.gameObject.SetActive (false);
		}
	}


	/// <summary>
	/// Replaces any single existing doll: the old one is destroyed after 0.2 s while the new one
	/// spawns at the cursor and tweens in over 0.5 s.
	/// </summary>
	public void Choose_Doll(int dolls){
		GameManager.Instance.dollbol=true;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		GameManager.Instance.doll_num = dolls;

		if (GameObject.Find ("DollCollect").transform.childCount == 1) {
			Destroy(GameObject.Find("DollCollect").transform.GetChild(0).gameObject , 0.2f);
			 myDoll = Instantiate (dollarray [dolls - 1]);
			myDoll.transform.SetParent (GameObject.Find ("DollCollect").transform);
			myDoll.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);
		} else {
			 myDoll = Instantiate (dollarray [dolls - 1]);
			myDoll.transform.SetParent (GameObject.Find ("DollCollect").transform);
			myDoll.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);
		}
			
		iTween.MoveTo (myDoll, iTween.Hash ("x", -0.04622732f, "y", 0.6620384f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (myDoll, iTween.Hash ("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("EndParticls2").GetComponent<ParticleSystem> ().Play ();
		
	}


	/// <summary>
	/// Same replacement flow as dolls with a 0.4 s destroy delay; when no tray exists yet, CakeTray
	/// is also shrunk to zero.
	/// </summary>
	public void Choose_Trays(int trays){
		GameManager.Instance.tray_num = trays;
		GameManager.Instance.traybol=true;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
		GameObject myTray;


		if (GameObject.Find ("TrayCollect").transform.childCount == 1) {
		
			
			Destroy(GameObject.Find("TrayCollect").transform.GetChild(0).gameObject , 0.4f);
			 myTray = Instantiate (traysArray [trays - 1]);
			myTray.transform.SetParent (GameObject.Find ("TrayCollect").transform);
			myTray.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);

		} else {
			 myTray = Instantiate (traysArray [trays - 1]);
			myTray.transform.SetParent (GameObject.Find ("TrayCollect").transform);
			myTray.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);
			iTween.ScaleTo (GameObject.Find ("CakeTray") , iTween.Hash( "x" , 0f , "y" , 0f , "time" , .01f , "easetype" , iTween.EaseType.linear ));

		}
		
		iTween.MoveTo (myTray, iTween.Hash ("x", 2.421439e-06f, "y", -2.613344f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (myTray, iTween.Hash ("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();
		
	}


	/// <summary>
	/// Both branches add a new topping without removing any, so toppings accumulate under
	/// TopingCollect.
	/// </summary>
	public void Choose_Toppings(int topings){
		GameManager.Instance.toping_num = topings;
		GameManager.Instance.topingbol=true;
		Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePoint) + offset;


		GameObject myTop;

		if (GameObject.Find ("TopingCollect").transform.childCount == 1) {
		
			myTop = Instantiate (topingArray [topings - 1]);
			myTop.transform.SetParent (GameObject.Find ("TopingCollect").transform);
			myTop.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);

			
		} else {
			myTop = Instantiate (topingArray [topings - 1]);
			myTop.transform.SetParent (GameObject.Find ("TopingCollect").transform);
			myTop.transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);
		}

		// Order 19 draws toppings above cake2, which Update sets to 14.
		myTop.GetComponent<tk2dSprite> ().SortingOrder = 19;
		iTween.MoveTo (myTop, iTween.Hash ("x", 2.421439e-06f, "y", -2.613344f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (myTop, iTween.Hash ("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ClickSound").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("EndParticls1").GetComponent<ParticleSystem> ().Play ();
	}

	
	/// <summary>
	/// Waits 0.3 s, then loads build index 4.
	/// </summary>
	void NextButton(){
		StartCoroutine("WaitForNext");
	}
	private IEnumerator WaitForNext(){
		yield return new WaitForSeconds (0.3f);
		SceneManager.LoadScene(4);
	}
	/// <summary>
	/// Hides the panel, moves the eat button off to x 5.53, attaches EatScriptFinal2 and enables
	/// this object's collider. Toppings lose Drag3 and their colliders so they can no longer be
	/// moved or hit. An ad is then shown.
	/// </summary>
	void EatButton(){
		panelObj.SetActive(false);
		GameObject.Find ("EatBtn").transform.position = new Vector2 (5.53f, -1.2f);
		GameObject.Find ("Scene3").AddComponent<EatScriptFinal2>();
		GameObject.Find ("Scene3").GetComponent<BoxCollider>().enabled = true;

		for (int i = 0; i < GameObject.Find ("TopingCollect").transform.childCount; i++) {
			Destroy(GameObject.Find ("TopingCollect").transform.GetChild(i).GetComponent<Drag3>());
			Destroy(GameObject.Find ("TopingCollect").transform.GetChild(i).GetComponent<BoxCollider>());
		}

		GameObject.Find ("ClickSound2").GetComponent<AudioSource> ().Play ();
		AdsHandler.Instance.ShowUnityAd();

	}
	/// <summary>
	/// Home loads build index 0 and Replay loads index 1, each after a 0.4 s wait that follows the
	/// click sound.
	/// </summary>
	void HomeButton(){
		GameObject.Find ("ClickSound2").GetComponent<AudioSource> ().Play ();
		StartCoroutine("WaitForHome");
	}
	private IEnumerator WaitForHome(){
		
		yield return new WaitForSeconds (0.4f);
		SceneManager.LoadScene(0);
	}
	void ReplayButton(){
		GameObject.Find ("ClickSound2").GetComponent<AudioSource> ().Play ();
		StartCoroutine("WaitForReplay");
	}
	private IEnumerator WaitForReplay(){
		
		yield return new WaitForSeconds (0.4f);
		SceneManager.LoadScene(1);
	}
	/// <summary>
	/// Plays the click and opens the app's store page through Application.OpenURL.
	/// </summary>
	void RateButton(){
		GameObject.Find ("ClickSound2").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.dolls.cake.maker");

	}

	void Update(){
		// Rubbing only counts while a cake is chosen and the left button is held; the ray reaches
		// 100 units.
		if(GameManager.Instance.bolcheck == true && Input.GetMouseButton(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
	
			
			if(Physics.Raycast(ray, out hit, 100)){
				Debug.Log ("Hit casting");
				
				if(hit.collider.tag == "c_layer"){

					GameObject.Find ("Indication").transform.position = new Vector2 (-5.32f, -2.78963f);

					iTween.Stop(GameObject.Find ("Indication"),"MoveTo");


					Debug.Log ("colider false");
					// A cleared piece is deactivated, so its collider stops taking hits and each
					// piece counts once.
					hit.transform.gameObject.SetActive(false);

					
					GameManager.Instance.hitcount = GameManager.Instance.hitcount + 1;


					if(GameObject.Find("RedBar").GetComponent<Image>().fillAmount < 1){

						// Each hit adds 0.00514; at the 190-hit reveal the bar reads 0.9766.
						valueFill = (GameManager.Instance.hitcount * 0.00514f);
						GameObject.Find("RedBar").GetComponent<Image>().fillAmount = valueFill;

					}



				}
			}
		}

		// On the 190th hit, every piece is hidden, the chosen sprite goes on cake2 at full size,
		// particles play and NextBtn appears. Resetting hitcount to 0 makes this block run once
		// per rub.
		if(GameManager.Instance.hitcount == 190){
			Debug.Log ("hitcount end");
			ResetChild_Mask();
			GameManager.Instance.maskChek = true;
			GameManager.Instance.cakebol = true;
			Debug.Log ("" + GameManager.Instance.cake_num);
			cake2.GetComponent<tk2dSprite>().SetSprite("C" + GameManager.Instance.cake_num);
			iTween.ScaleTo(GameObject.Find("Cake") , iTween.Hash( "scale" , new Vector3(1f, 1f, 1f) , "time" , .001f , "easetype" , iTween.EaseType.linear ));

			cake2.transform.localScale = new Vector2(1f,1f);

			GameObject.Find ("EndParticls1").GetComponent<ParticleSystem> ().Play ();

			cake2.GetComponent<tk2dSprite> ().SortingOrder = 14;

			GameManager.Instance.hitcount = 0;

			NextBtn.SetActive(true);
		}

		// breakbol latches so the eat button is moved on screen only once after doll, cake, tray
		// and topping are all chosen.
		if(GameManager.Instance.dollbol == true && GameManager.Instance.cakebol == true && GameManager.Instance.traybol == true && GameManager.Instance.topingbol == true && GameManager.Instance.breakbol == false){
			GameObject.Find ("EatBtn").transform.position = new Vector2 (2.53f, -1.2f);
			GameManager.Instance.breakbol = true;
		}

		// eatCount is changed outside this class; setting it to 1 after showing Home, Replay and
		// Rate keeps this block from firing each frame.
		if(GameManager.Instance.eatCount == 13){
			GameObject.Find ("HomeBtn").transform.position = new Vector2 (-2.32f, 3.96f);
			GameObject.Find ("ReplayBtn").transform.position = new Vector2 (-0.25f, 3.91f);
			GameObject.Find ("RateBtn").transform.position = new Vector2 (1.83f, 3.94f);
			GameManager.Instance.eatCount = 1;
		}
	}

}
