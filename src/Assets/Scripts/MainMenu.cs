/*
 * Runs the title screen. It starts the background track if it is not already playing, then slides
 * the girl and the title text into place. After that it grows and spins the play button. Pressing
 * play waits briefly for a click sound before loading scene 1, and Escape quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    // Use this for initialization
    private IEnumerator Start () {
        // Checking isPlaying first stops Play from restarting a track that is already running from
        // its beginning.
        if (!GameObject.Find ("BgSound").GetComponent<AudioSource>().isPlaying) {
            
            GameObject.Find ("BgSound").GetComponent<AudioSource>().Play ();
        }
      
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo (GameObject.Find ("Girl"), iTween.Hash ("x", -1.4392430f, "y", -1.00747f, "time", 0.4f,"delay",0.3f, "islocal", true, "easetype", iTween.EaseType.spring));  
        iTween.MoveTo (GameObject.Find ("Text"), iTween.Hash ("x", 1.0719360f, "y", 3.69901f, "time", 0.4f,"delay",0.5f ,"islocal", true, "easetype", iTween.EaseType.spring));

        // This runs 0.8 s after the slides start. The play button scales to full size while
        // RotateBy turns it a full -360 degrees at speed 100, so its duration comes from the speed
        // rather than a fixed time.
        yield return new WaitForSeconds(0.8f);
        iTween.ScaleTo(GameObject.Find ("PlayBtn"),iTween.Hash("scale", new Vector3(1,1,1), "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(GameObject.Find ("PlayBtn"),iTween.Hash("z", -360, "speed",100,"easetype", iTween.EaseType.linear));
    }

    void PlayButton(){
        GameObject.Find ("BtnSound").GetComponent<AudioSource>().Play ();
        StartCoroutine(WaitPlay());
    }

    /// <summary>
    /// The 0.3 s wait lets BtnSound be heard before LoadScene replaces the scene.
    /// </summary>
    IEnumerator WaitPlay () {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene(1);
    }

    public void PrivacyPolicy () {
        Application.OpenURL ("http://www.studio-site.example/privacy-policy/");

    }



    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {

            Application.Quit ();
        }
    }
}
