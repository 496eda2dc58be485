/*
 * Hides each wheatplant-tagged object that enters the trigger, and reports success once none
 * remain active, since FindGameObjectsWithTag skips inactive objects, so hiding counts as removal.
 */
using UnityEngine;

public class WheatLevel: MonoBehaviour {

	public GameObject[] crops;

	public GameObject WheatGrain;

	public MyGameController GameController;

	// Use this for initialization
	void Start () {

		print (GameObject.FindGameObjectWithTag("wheatplant"));
		
	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.FindGameObjectsWithTag("wheatplant").Length == 0)
		{		
			GameController.GameSuccess();     
		}

	}
	void OnTriggerEnter(Collider other)
	{


		if (other.tag == "wheatplant") 
		{
			other.gameObject.SetActive(false);
		}
	}
}
