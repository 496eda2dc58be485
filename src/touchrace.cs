/*
 * Turns touches on on-screen sprite buttons into driving input for the selected vehicle's
 * DriveScript. Every frame Update picks Vehicle1 or Vehicle2 from the saved "Vehicle" preference,
 * then raycasts each touch from the camera and compares the hit collider with each button object.
 * A touch that begins on a button sets steering, accelerator or engine values and dims the button
 * or swaps its sprite. A touch that ends on a button restores the visuals and zeroes the input.
 */
using UnityEngine;

public class touchrace : MonoBehaviour {
	public Camera Camra;
	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	public GameObject raceTruck;
	public GameObject breakTruck;
	public GameObject raceButtonRight;
	public GameObject raceButtonLeft;
	public GameObject race;
	public GameObject breakButton;
	public		GameObject	Vehicle1;
	public		GameObject	Vehicle2;
	[HideInInspector]
	public 		GameObject	Vehicle;
	public DriveScript driveScript;
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
		// Vehicle is chosen again every frame; a saved value other than 1 or 2 leaves it as it
		// was, which is null until a valid choice has been made.
		if (PlayerPrefs.GetInt("Vehicle") == 1)
		{
			Vehicle =Vehicle1;
		}
		if (PlayerPrefs.GetInt("Vehicle") == 2)
		{
			Vehicle =Vehicle2;
		}
		driveScript = Vehicle.GetComponent<DriveScript>();
		if(Input.touchCount >0)
		{
			for(int i=0; i< Input.touchCount;i++)
			{
				touch = Input.GetTouch(i);
				myRay = Camra.ScreenPointToRay(touch.position);
				// Touches that hit no collider are ignored, so a finger lifted away from every
				// button leaves the last steering and accelerator values in place.
				if(Physics.Raycast(myRay, out hit))
				{
					if(touch.phase == TouchPhase.Began)
					{
						if(hit.collider.gameObject == raceButtonRight.gameObject)
						{
							// Half alpha marks the button as held; the Ended branch sets alpha
							// back to 1.
							raceButtonRight.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
							// Right sets steer to +25, left sets it to -25, and lifting either
							// sets 0.
							driveScript.steer = 25f;
						}
						if(hit.collider.gameObject == raceButtonLeft.gameObject)
						{
							raceButtonLeft.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
							driveScript.steer = -25f;
						}
						if(hit.collider.gameObject == race.gameObject)
						{
							race.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
							Vehicle2.GetComponent<DriveScript>().accelerator = 1f;
							Vehicle2.GetComponent<DriveScript>().raceOn = true;
							driveScript.engineStart = 1f;
						}
						if(hit.collider.gameObject == breakButton.gameObject)
						{
							breakButton.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
							Vehicle2.GetComponent<DriveScript>().accelerator = -1f;
							Vehicle2.GetComponent<DriveScript>().raceOn = true;
							driveScript.engineStart = 1f;
						}
						if(hit.collider.gameObject == raceTruck.gameObject)
						{
							// The truck buttons show a press by swapping in a sprite loaded from
							// Resources instead of dimming.
							raceTruck.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/GamePlay/Race Right1" , typeof(Sprite));
							driveScript.accelerator = 1f;
							driveScript.raceOn = true;		
						}
						if(hit.collider.gameObject == breakTruck.gameObject)
						{
							breakTruck.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/GamePlay/Break1" , typeof(Sprite));
							// Accelerator is set to 1 for driving and -1 for braking, and release
							// sets it to 0.
							driveScript.accelerator = -1f;
							driveScript.raceOn = true;
						}
					}
					if(touch.phase == TouchPhase.Ended)
					{
						if(hit.collider.gameObject == raceTruck.gameObject || hit.collider.gameObject == breakTruck.gameObject)
						{
							breakButton.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							race.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							driveScript.steer = 0f;
							driveScript.accelerator = 0f;
							driveScript.raceOn = false;
							driveScript.releaseBreak();
						}
						if(hit.collider.gameObject == raceButtonRight.gameObject || hit.collider.gameObject == raceButtonLeft.gameObject || hit.collider.gameObject == race.gameObject || hit.collider.gameObject == breakButton.gameObject)
						{
							raceButtonRight.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							raceButtonLeft.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							race.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							breakButton.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							driveScript.steer = 0f;
							driveScript.accelerator = 0f;
							driveScript.raceOn = false;
							driveScript.releaseBreak();
						}
					}
				}
			}
		}
	}
}
