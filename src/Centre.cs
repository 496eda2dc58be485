/*
 * Each frame slowly turns every listed wheel and reapplies cnt as the rigidbody's centre of mass.
 */
using UnityEngine;

public class Centre : MonoBehaviour {
	
	public Vector3 cnt;
	public WheelCollider[] wc;
	
	void Start () {
	}
	
	void Update () {
		foreach(WheelCollider wheel in wc)
		{
			// Six degrees per second about local X, about 0.1 degree per frame at 60 fps.
			wheel.transform.Rotate (6*Time.deltaTime,0,0);
		}
		rigidbody.centerOfMass = cnt;
	}
}
