using UnityEngine;

public class MySandLevel : MonoBehaviour {

	MyGameController GC;
	public int Level;

	// Use this for initialization
	void Start () {
	
		GC = GameObject.Find("MyGameController").GetComponent<MyGameController>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Success needs depth at or below Level.
		if (transform.localScale.z <= Level)
		{
			GC.GameSuccess();
		}
	}
	void OnCollisionStay(Collision other)
	{

		// Any contact shrinks depth by 15 units per second, so a larger gap above Level takes
		// longer to flatten.
		transform.localScale  = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z - Time.deltaTime *15);

	}
}
