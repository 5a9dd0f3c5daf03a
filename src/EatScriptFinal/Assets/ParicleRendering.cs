using UnityEngine;

public class ParicleRendering : MonoBehaviour
{

	public int sortingorder;
	// Use this for initialization
	void Start ()
	{
		// Copied to the Renderer on this object once at start, so later changes to sortingorder
		// have no effect.
		this.gameObject.GetComponent<Renderer>().sortingOrder = sortingorder;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
