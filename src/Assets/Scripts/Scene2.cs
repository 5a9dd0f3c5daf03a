/*
 * Runs the oven step. The mould drops in at Start, and tapping it hides its dough, swaps its
 * sprite and adds a Drag component. OvenButton2 closes the oven and runs a 10 s timer by sliding
 * DepthMask while OvenBtn turns, then reopens the oven and returns the mould. Oven_Button3 reopens
 * the oven, returns the mould and sets its button's ActionUp to Mould_Button2, which finishes the
 * step and shows NextBtn. While the mould is inside, its sorting orders are lowered and then
 * raised again, and an Indication marker is moved to the next target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Scene2 : MonoBehaviour {

    /// <summary>
    /// Both are hidden at Start and shown only while baking: bar during the timer, tick once it
    /// completes.
    /// </summary>
    public GameObject bar;
    public GameObject tick;

    void Start () {
        bar.SetActive (false);
        tick.SetActive (false);
        iTween.MoveTo (GameObject.Find ("Mould"), iTween.Hash ("x", 0.0736554f, "y", -2.284241f, "time", 0.7f, "delay",0.5f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
    }

    void OvenButton () {
        // Disabling the oven button first keeps a second tap from rerunning the door and marker
        // moves.
        GameObject.Find("OvenBtn").GetComponent <tk2dButton>().enabled = false;
        iTween.MoveTo (GameObject.Find ("Indication"), iTween.Hash ("x", 1.408809f, "y", -1.987163f, "time", 0.01f,"delay",0.9f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo (GameObject.Find ("OvenFront"), iTween.Hash ("x", -0.1247838f, "y", -3.477427f, "time", 0.4f, "delay", 0.9f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find ("OvenBtnSound").GetComponent<AudioSource>().Play ();
    }

    void Mould_Button () {
        // pingPong looping keeps the Indication marker moving back and forth toward this target.
        iTween.MoveTo (GameObject.Find ("Indication"), iTween.Hash ("x", 1.2011945f, "y", -0.3559092f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        GameObject.Find ("Mould").GetComponent<tk2dSprite> ().SetSprite ("Mould-2");
        // Scaling Mould_Dough to (0,0,1) in 0.01 s hides the dough almost at once, alongside the
        // "Mould-2" sprite.
        iTween.ScaleTo (GameObject.Find ("Mould_Dough"), iTween.Hash ("scale", new Vector3 (0, 0, 1), "time", 0.01f, "easetype", iTween.EaseType.linear));

        GameObject.Find ("Mould").GetComponent<tk2dButton> ().enabled = false;
        // The mould's button is disabled just before, so this handler does not run again once Drag
        // is added.
        GameObject.Find ("Mould").AddComponent<Drag> ();
        GameObject.Find ("MouldClickSound").GetComponent<AudioSource> ().Play ();
    }

    public void OvenButton2 () {

        // The marker is parked at (4.64, -1.384476), the same spot that Oven_Button3 and
        // Mould_Button2 use.
        GameObject.Find ("Indication").transform.position = new Vector2 (4.64f, -1.384476f); 
        GameObject.Find("OvenBtn").GetComponent <tk2dButton>().enabled = false;
        iTween.MoveTo (GameObject.Find ("OvenFront"), iTween.Hash ("x", -0.001235127f, "y", -0.0180636f, "time", 0.4f, "delay", 0.9f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Mould, dough and tray drop to order 3 while the door is closed; WaitForBar raises them
        // to 7, 8 and 6 afterward.
        GameObject.Find ("Mould").GetComponent<tk2dSprite>().SortingOrder = 3;
        GameObject.Find ("Mould_Dough").GetComponent<tk2dSprite>().SortingOrder = 3;
        GameObject.Find ("Mould_Tray").GetComponent<tk2dSprite>().SortingOrder = 3;
        GameObject.Find ("OvenBtnSound").GetComponent<AudioSource>().Play ();
        StartCoroutine(WaitForBar());
    }

    /// <summary>
    /// After the 0.6 s wait: from 0 to 10 s the bar shows, the clock plays, DepthMask slides to x
    /// 3.06 and OvenBtn turns to z 272. At 10 s the tick shows and the clock stops. At 15 s the
    /// door opens and both indicators hide. Sorting orders return at 15.3 s, and the mould button
    /// is enabled again at 16 s.
    /// </summary>
    IEnumerator WaitForBar () {
        yield return new WaitForSeconds(0.6f);
        bar.SetActive (true);
        GameObject.Find ("ClockSound").GetComponent<AudioSource>().Play ();
        iTween.MoveTo(GameObject.Find ("DepthMask"), iTween.Hash("x",3.06f, "y", -0.008188725f, "time", 10,  "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo (GameObject.Find ("OvenBtn"), iTween.Hash ("z", 272, "time", 10, "easetype", iTween.EaseType.linear));

        // This 10 s wait equals the "time" of both tweens, so the tick appears as they finish.
        yield return new WaitForSeconds (10);
        tick.SetActive (true);
        GameObject.Find ("ClockSound").GetComponent<AudioSource>().Stop ();
        yield return new WaitForSeconds (5);
        iTween.MoveTo (GameObject.Find ("OvenFront"), iTween.Hash ("x", -0.1247838f, "y", -3.477427f, "time", 0.4f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
        tick.SetActive (false);
        bar.SetActive (false);
        yield return new WaitForSeconds (0.3f);
        GameObject.Find ("Mould").GetComponent<tk2dSprite>().SortingOrder = 7;
        GameObject.Find ("Mould_Tray").GetComponent<tk2dSprite>().SortingOrder = 6;
        GameObject.Find ("Mould_Dough").GetComponent<tk2dSprite>().SortingOrder = 8;
         
        iTween.MoveTo (GameObject.Find ("Mould"), iTween.Hash ("x", 0.009800609f, "y", -1.688259f, "time", 0.4f, "delay",0.5f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
        iTween.ScaleTo (GameObject.Find ("Mould"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.4f,"delay", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds (0.7f);
        // Enabling waits 0.7 s, past the mould's 0.5 s move delay, so it is nearly in place before
        // it can be tapped.
        GameObject.Find ("Mould").GetComponent<tk2dButton> ().enabled = true;
    }

    void Oven_Button3 () {
        tick.SetActive (false);
        bar.SetActive (false);
        GameObject.Find("OvenBtn").GetComponent <tk2dButton>().enabled = false;
        GameObject.Find ("Indication").transform.position = new Vector2 (4.64f, -1.384476f); 
        iTween.MoveTo (GameObject.Find ("OvenFront"), iTween.Hash ("x", -0.1247838f, "y", -3.477427f, "time", 0.4f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find ("OvenBtnSound").GetComponent<AudioSource>().Play ();
        // WaitForOven waits 0.7 s, which covers the door's 0.3 s delay and 0.4 s move.
        StartCoroutine (WaitForOven());
    }

    IEnumerator WaitForOven () {
        yield return new WaitForSeconds (0.7f);
        GameObject.Find ("Mould").GetComponent<tk2dSprite>().SortingOrder = 6;
        GameObject.Find ("Mould_Tray").GetComponent<tk2dSprite>().SortingOrder = 5;
        iTween.MoveTo (GameObject.Find ("Mould"), iTween.Hash ("x", 0.009800609f, "y", -1.688259f, "time", 0.4f, "delay",0.5f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
        iTween.ScaleTo (GameObject.Find ("Mould"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.4f,"delay", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find ("Mould").GetComponent<tk2dButton> ().enabled = true;
        // After this, the next tap on the mould calls Mould_Button2 instead of the handler set
        // before.
        GameObject.Find ("Mould").GetComponent<tk2dButton> ().ActionUp = "Mould_Button2";

        yield return new WaitForSeconds (0.9f);
        // 0.9 s later the marker jumps onto the mould to point at it.
        GameObject.Find ("Indication").transform.position = new Vector2 (0.5025477f, -2.274251f);
    }

    /// <summary>
    /// Final handler: dough sorting order goes to 0 and the mould sprite becomes "Dough". NextBtn
    /// is placed on screen at (2.63, -2.98), with end music, a click sound and three particle
    /// bursts.
    /// </summary>
    void Mould_Button2 () {
        GameObject.Find ("Mould_Dough").GetComponent<tk2dSprite>().SortingOrder = 0;
        GameObject.Find ("Indication").transform.position = new Vector2 (4.64f, -1.384476f);
        GameObject.Find ("Mould").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("Mould").GetComponent<tk2dSprite> ().SetSprite ("Dough");
        GameObject.Find ("NextBtn").transform.position = new Vector2 (2.63f, -2.98f);
        GameObject.Find ("EndMusic").GetComponent<AudioSource> ().Play ();
        GameObject.Find ("MouldClickSound").GetComponent<AudioSource> ().Play ();
        GameObject.Find ("EndParticls1").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("EndParticls2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("EndParticls3").GetComponent<ParticleSystem> ().Play ();
    }

    void NextButton () {
        // The interstitial call is followed by a 0.6 s wait before scene 3 loads.
        AdsHandler.Instance.ShowIntestitial ();
        StartCoroutine (WaitNext ());
    }

    IEnumerator WaitNext () {
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene(3);

    }

    /// <summary>
    /// Escape goes back one scene index.
    /// </summary>
    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {

            Application.LoadLevel (Application.loadedLevel - 1);
        }
    }
}
