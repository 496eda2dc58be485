using UnityEngine;

public class CowRay : MonoBehaviour {
	
	RaycastHit hit;
	public GameObject joystic1;
	public GameObject joystic2;
	public GameObject cow2;//vaca en el remolque
	public GameObject parking;//Aparcamiento de llegada

	// Use this for initialization
	void Start () {
		// Starts on camera 0 until the cow reaches parking1.
		PlayerPrefs.SetInt("camera",0);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		Debug.DrawRay(transform.position+new Vector3(0,1,0), -fwd, Color.red);
		// The ray starts 1 unit above the object and points along its local down axis, reaching at
		// most 5 units.
		if (Physics.Raycast(transform.position+new Vector3(0,1,0), -fwd, out hit, 5)) {
			Debug.Log(hit.transform.name); //muestra el transform cuando choca
			
			if (hit.collider.name == "parking1") //y si choca con un objetivo:
				{
					cow2.SetActive(true); //colocar la vaca del interior/remolque
					parking.SetActive(true);
					PlayerPrefs.SetInt("camera",1); //activa la camara 1
					joystic1.SetActive(false); //desactiva joystic 1
					joystic2.SetActive(true);//activar joystic 2
					gameObject.GetComponent<GUIFirstDirect>().enabled=false;
					animation.Play("idle1");
				
					// Hiding the target stops later rays from hitting it, so this block runs only
					// once.
					hit.collider.gameObject.SetActive(false);//desactiva el objetivo
					GameObject.FindWithTag("cowcamera").SendMessageUpwards("ChangeTarget"); //activa la camara de la vaca	
				}	
			
		}
	}
}
