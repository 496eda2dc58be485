using UnityEngine;

public class HudCameraScript : MonoBehaviour {

	public float remaningTime;

	// Update is called once per frame
	void Update () {
		// Counts down while enabled, stopping at 0.
		remaningTime -= Time.deltaTime;
		if(remaningTime < 0)
		{
			remaningTime = 0;
		}
	}
}
