#pragma warning disable 1591

using UnityEngine;



public class ArrowHider : MonoBehaviour {

	public GameObject Arrow ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Takes no collider argument, so any collider entering the trigger hides the arrow.
	/// </summary>
	void OnTriggerEnter()
	{
		Arrow.SetActive(false);
	}
}
