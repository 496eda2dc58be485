using UnityEngine;

public class OffRoadConsLevel1 : MonoBehaviour {

	public MyGameController GC;

	// Use this for initialization
	void Start () {
		
		GC = GameObject.Find("MyGameController").GetComponent<MyGameController>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Destroy takes effect at frame end, so the last rock drops out of this count on a later
		// frame.
		if (GameObject.FindGameObjectsWithTag("LevelRock").Length == 0)
		{		
			GC.GameSuccess();  
		}
		
	}
	void OnTriggerEnter(Collider other)
	{
		
		
		if (other.gameObject.tag == "LevelRock") 
		{
			Destroy( other.gameObject );
		}
	}
}
