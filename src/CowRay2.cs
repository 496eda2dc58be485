using UnityEngine;

public class CowRay2 : MonoBehaviour {
	
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		Debug.DrawRay(transform.position+new Vector3(0,1,0), -fwd, Color.red);
		if (Physics.Raycast(transform.position+new Vector3(0,1,0), -fwd, out hit, 5)) {
			Debug.Log(hit.transform.name); //muestra el transform cuando choca
			
			if (hit.collider.name == "parking2") //y si choca con un objetivo:
				{
					// Only ever raises the stored value. Scene index 5 stores 3.
					if(PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel-2)
					{PlayerPrefs.SetInt("unlockedLevels",Application.loadedLevel-2);}
					PlayerPrefs.SetInt("Earning",200);
					// The cast drops the fraction, so 12.8 seconds is stored as 12.
					PlayerPrefs.SetInt("Time",(int)GameObject.FindWithTag("Hud Camera").GetComponent<HudCameraScript>().remaningTime);
					
					PlayerPrefs.SetString("GameOver","LevelComplete");
					
					// All values are written before the scene changes.
					Application.LoadLevel("Game Over");
				}	
			
		}
	}
}
