using UnityEngine;

public class CowCamera : MonoBehaviour {

	public Transform[] targets;
	public Vector3 offset;
	Transform target;

	// Use this for initialization
	void Start () {
		ChangeTarget();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = target.position + offset;
	}
	// CarRay and CowRay set the "camera" pref right before they send this.
	void ChangeTarget()
	{
		target = targets[PlayerPrefs.GetInt("camera")];
	}
}
