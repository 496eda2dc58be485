using UnityEngine;

public class DriveScript : MonoBehaviour {

	public float steer;//degrees a second, positive to the right
	public float accelerator;//1 forward, -1 brake
	public bool raceOn;
	public float engineStart;
	public float speed;
	bool breakOn;

	// Update is called once per frame
	void Update () {
		if(raceOn && accelerator < 0)
		{
			breakOn = true;
		}
		// The brake holds the vehicle until releaseBreak.
		if(breakOn)
		{
			rigidbody.velocity = new Vector3(0,0,0);
		}
		else if(raceOn)
		{
			transform.Rotate (0,steer*Time.deltaTime,0);
			rigidbody.velocity = transform.TransformDirection(Vector3.forward) * accelerator * speed;
		}
	}
	public void releaseBreak()
	{
		breakOn = false;
	}
}
