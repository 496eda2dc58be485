using UnityEngine;

public class RoadComplete : MonoBehaviour {

    MyGameController GC;

	// Use this for initialization
	void Start () {

        GC = GameObject.Find("MyGameController").GetComponent<MyGameController>();

    }
	
	// Update is called once per frame
	void Update () {

        // Inactive patches are not found, so success is called each frame once all are hidden.
        if (GameObject.FindGameObjectsWithTag("RoadPatch").Length == 0)
        {
            GC.GameSuccess();
        }
	}
}
