/*
 * Runs the first baking step as a chain of ingredient stages: flour, sugar, milk, egg, then
 * mixing. Each Add method starts particles and sound and launches a coroutine. After a fixed wait,
 * that coroutine stops them, sends the used item off to the right to a local x of about 5, and
 * slides the next item in. The order comes only from which item each coroutine brings on screen.
 * WaitMix ends the stage by showing NextBtn and the finish effects, and NextButton loads scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour {


    /// <summary>
    /// Both fields are hidden at Start; WaitForEggs shows the yolk, then swaps it for the
    /// egg-in-bowl.
    /// </summary>
    public GameObject eggYolk;
    public GameObject eggbowl;

    void Start () {
        // Delays of 0.3, 0.5 and 0.8 s stagger the entrances: girl first, then bowl, then flour.
        // Flour arrives at local (1.85, 1.88), the pour spot that sugar and milk later reuse.
        iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x", -0.06329918f, "y", -2.082131f, "time", 0.4f,"delay",0.5f,"islocal", true, "easetype", iTween.EaseType.spring));  
        iTween.MoveTo (GameObject.Find ("Girl"), iTween.Hash ("x", -1.4285400f, "y", -0.7255907f, "time", 0.4f,"delay",0.3f,"islocal", true, "easetype", iTween.EaseType.spring));  
        iTween.MoveTo (GameObject.Find ("Flour"), iTween.Hash ("x", 1.85f, "y", 1.88f, "time", 0.4f,"delay",0.8f, "islocal", true, "easetype", iTween.EaseType.spring));

        // Both start hidden so the egg appears in the bowl only after it is cracked.
        eggYolk.SetActive (false);
        eggbowl.SetActive (false);

    }

    public void AddFlour () {
        GameObject.Find ("FlourParticls").GetComponent<ParticleSystem> ().Play ();
        // The flour layer grows to full scale over 2.8 s after a 0.6 s delay, so it ends at 3.4 s,
        // a little after the 3 s coroutine stops the particles.
        iTween.ScaleTo(GameObject.Find ("FlourLayer"),iTween.Hash("scale", new Vector3(1,1,1), "time", 2.8f,"delay",0.6f, "easetype", iTween.EaseType.spring));
        GameObject.Find ("FlourSound").GetComponent<AudioSource>().Play ();
        StartCoroutine (WaitForFlour ());
    }

    /// <summary>
    /// After 3 s, flour is rotated level and moved off to x 5.05. Sugar is brought to the pour spot
    /// with a 0.7 s delay, so it appears only once flour is done.
    /// </summary>
    IEnumerator WaitForFlour () {
        yield return new WaitForSeconds (3);
        GameObject.Find ("FlourParticls").GetComponent<ParticleSystem> ().Stop ();
        GameObject.Find ("FlourSound").GetComponent<AudioSource> ().Stop ();
        iTween.RotateTo (GameObject.Find ("Flour"), iTween.Hash ("z", 0, "time", 0.1f,"delay",0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo (GameObject.Find ("Flour"), iTween.Hash ("x", 5.05f, "y", 0f, "time", 0.5f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("Sugar"), iTween.Hash ("x", 1.85f, "y", 1.88f, "time", 0.4f,"delay",0.7f, "islocal", true, "easetype", iTween.EaseType.spring));
    }

    public void AddSugar () {
        GameObject.Find ("SugarParticls").GetComponent<ParticleSystem> ().Play ();
        // Sugar reuses FlourSound for its pouring sound, and WaitForSugar stops that same source.
        GameObject.Find ("FlourSound").GetComponent<AudioSource>().Play ();
        iTween.ScaleTo (GameObject.Find ("SugarLayer"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 2.5f, "delay", 0.6f, "easetype", iTween.EaseType.spring));
        StartCoroutine (WaitForSugar ());
    }

    IEnumerator WaitForSugar () {
        yield return new WaitForSeconds (3);
        GameObject.Find ("SugarParticls").GetComponent<ParticleSystem> ().Stop ();
        GameObject.Find ("FlourSound").GetComponent<AudioSource>().Stop ();
        iTween.RotateTo (GameObject.Find ("Sugar"), iTween.Hash ("z", 0, "time", 0.2f,"delay",0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo (GameObject.Find ("Sugar"), iTween.Hash ("x", 5.05f, "y", 0f, "time", 0.4f,"delay",0.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("Milk"), iTween.Hash ("x", 1.85f, "y", 1.88f, "time", 0.4f,"delay",0.7f, "islocal", true, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Milk has no layer to scale, only particles and sound, and its wait is 2 s instead of 3.
    /// </summary>
    public void AddMilk () {
        GameObject.Find ("MilkParticls").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("MilkSound").GetComponent<AudioSource>().Play ();
        StartCoroutine (WaitForMilk ());
    }

    IEnumerator WaitForMilk () {
        yield return new WaitForSeconds (2);
        GameObject.Find ("MilkParticls").GetComponent<ParticleSystem> ().Stop ();
        GameObject.Find ("MilkSound").GetComponent<AudioSource>().Stop ();
        iTween.RotateTo (GameObject.Find ("Milk"), iTween.Hash ("z", 0, "time", 0.2f,"delay",0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo (GameObject.Find ("Milk"), iTween.Hash ("x", 5.05f, "y", 0f, "time", 0.4f,"delay",0.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        // The egg arrives at local (1.425014, 1.126617), a different spot from the pouring
        // ingredients; Spoon later takes the same place.
        iTween.MoveTo (GameObject.Find ("Egg"), iTween.Hash ("x", 1.425014f, "y", 1.126617f, "time", 0.4f,"delay",0.7f, "islocal", true, "easetype", iTween.EaseType.spring));
    }

    public void AddEgg () {
        GameObject.Find ("EggBreakS").GetComponent<AudioSource>().Play ();
        StartCoroutine (WaitForEggs ());
    }

    /// <summary>
    /// Cracking runs in two timed parts. At 0.6 s the egg sprite becomes "Egg-2" and the yolk drops
    /// to local (0, -1.86). 0.8 s later the yolk is hidden, the egg-in-bowl is shown, the egg is
    /// sent off and the spoon is brought in.
    /// </summary>
    IEnumerator WaitForEggs () {
        yield return new WaitForSeconds (0.6f);
        GameObject.Find ("Egg").GetComponent<tk2dSprite>().SetSprite("Egg-2");
        eggYolk.SetActive (true);
        GameObject.Find ("EggBreakS").GetComponent<AudioSource>().Stop ();
        iTween.MoveTo (GameObject.Find ("EggYolk"), iTween.Hash ("x", 0f, "y", -1.86f, "time", 0.4f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds (0.8f);
        eggYolk.SetActive (false);
        eggbowl.SetActive (true);
        iTween.MoveTo (GameObject.Find ("Egg"), iTween.Hash ("x", 5f, "y", 0.93f, "time", 0.4f,"delay",0.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 1.425014f, "y", 1.126617f, "time", 0.4f,"delay",0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
        // The ad call comes last in the egg step, after the spoon has started moving in.
        AdsHandler.Instance.ShowChartbost ();
    }

    /// <summary>
    /// The dough grows over 2.5 s after a 0.6 s delay, finishing at 3.1 s, which is 0.6 s after
    /// WaitMix's 2.5 s wait ends.
    /// </summary>
    public void DoughMixing () {
        iTween.ScaleTo (GameObject.Find ("B_Dough2"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 2.5f, "delay", 0.6f, "easetype", iTween.EaseType.spring));
        GameObject.Find ("MilkSound").GetComponent<AudioSource>().Play ();
        StartCoroutine (WaitMix ());
    }

    IEnumerator WaitMix () {
        yield return new WaitForSeconds (2.5f);
        GameObject.Find ("DoughParticls").GetComponent<ParticleSystem> ().Stop ();
        GameObject.Find ("MilkSound").GetComponent<AudioSource>().Stop ();
        // Scaling to (0,0,1) collapses the dough in the first bowl while Bowl2 slides in and Bowl
        // leaves to the right.
        iTween.ScaleTo (GameObject.Find ("Bowl_Dough"), iTween.Hash ("scale", new Vector3 (0, 0, 1), "time", 0.3f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("Bowl2"), iTween.Hash ("x", 0.21f, "y", -2.050892f, "time", 0.2f,"delay",0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x", 5.683099f, "y", -0.6180139f, "time", 0.5f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.RotateTo (GameObject.Find ("Bowl"), iTween.Hash ("z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
        // NextBtn is brought on screen only here, so the next scene becomes reachable once mixing
        // has finished.
        iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 2.45f, "y", -3.21f, "time", 0.5f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.spring));

        GameObject.Find ("EndSound").GetComponent<AudioSource> ().Play ();
        GameObject.Find ("EndParticls1").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("EndParticls2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("EndParticls3").GetComponent<ParticleSystem> ().Play ();
    }

    void NextButton () {
        GameObject.Find ("BtnSound").GetComponent<AudioSource>().Play ();
        StartCoroutine (WaitNext ());
    }

    /// <summary>
    /// The 0.6 s wait lets BtnSound play before scene 2 loads.
    /// </summary>
    IEnumerator WaitNext () {
        yield return new WaitForSeconds (0.6f);
        SceneManager.LoadScene (2);
    }

    /// <summary>
    /// Escape loads the scene one index back, using loadedLevel - 1.
    /// </summary>
    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Application.LoadLevel (Application.loadedLevel - 1);
        }
    }
}
