/*
 * Each frame casts a ray along the object's local down axis and, on hitting a collider named
 * "parking1", swaps joysticks, shows cow2 and parking, and retargets the cow camera.
 */
#pragma warning disable 1591

using UnityEngine;



public class CarRay : MonoBehaviour {
	private RaycastHit hit;
	public GameObject joystic1;
	public GameObject joystic2;
	public GameObject cow2;
	public GameObject parking;


	void Start () {
		PlayerPrefs.SetInt("camera", 0);
	}


	void Update () 
	{
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		Debug.DrawRay(transform.position + new Vector3(0,1,0), -fwd, Color.red);
		// The origin is raised one world unit, and hits beyond 5 units are ignored.
		if (Physics.Raycast(transform.position + new Vector3(0,1,0), -fwd, out hit, 5))
		{
			Debug.Log (hit.transform.name);
            if (hit.collider.name == "parking1")
			{
				cow2.SetActive (true) ;
				parking.SetActive (true) ;
				PlayerPrefs.SetInt("camera", 1);
				joystic1.SetActive (false) ;
				joystic2.SetActive (true) ;
				// Deactivating the hit object keeps this branch from running again.
				hit.collider.gameObject.SetActive (false);
				GameObject.FindWithTag("cowcamera").SendMessageUpwards("ChangeTarget");
			}

		}
	}
}
