using UnityEngine;

public class ScaleTo : MonoBehaviour {


	void Start () {
		// Scales x and y to scaleValue and z to zero after delay, bouncing, then back in a
		// ping-pong loop.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(scaleValue,scaleValue, 0f) ,"Time", time,
		                                       "Delay",delay,"easetype", iTween.EaseType.easeOutBounce,"looptype", iTween.LoopType.pingPong));

	}
	public float delay;
	public float scaleValue=1.1f;
	public float time = 1.0f;
}
