using UnityEngine;

public class Rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Start at the opposite angle so the ping-pong swings symmetrically; the default -15 goes
		// from 15 to -15 degrees.
		float rotateZ = rotationvalue*-1;
		gameObject.transform.Rotate(new Vector3(0f,0f,rotateZ));

		iTween.RotateTo(gameObject,iTween.Hash("z",rotationvalue,"time",time,"looptype","pingpong",
		                                       "easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public float rotationvalue = -15;
	public float time = 0.5f;
}
