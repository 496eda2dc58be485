using UnityEngine;

// The host's part for the delivery level: the scene, the frames and the input.
public static class Program {

	/// <summary>
	/// Objects join the scene when they are made. With shown false they start inactive, and Engine
	/// skips them until SetActive (true).
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, bool shown = true) {
		GameObject made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, z);
		made.SetActive (shown);
		return made;
	}

	public static void Main () {
		Application.loadedLevel = 5;
		PlayerPrefs.SetInt ("Vehicle", 1);//as the menu leaves it
		GameObject hud = Make ("HudCamera", 0, 0, 0);
		hud.tag = "Hud Camera";
		hud.AddComponent<HudCameraScript> ().remaningTime = 120;

		GameObject cow = Make ("cow", 0, 0, 0);
		cow.AddComponent<Rigidbody> ();
		cow.AddComponent<Animation> ();
		cow.AddComponent<CowMovement> ();
		cow.AddComponent<GUIFirstDirect> ();
		CowRay cowRay = cow.AddComponent<CowRay> ();
		cowRay.joystic1 = Make ("joystic1", 0, 0, 0);
		cowRay.joystic2 = Make ("joystic2", 0, 0, 0, false);
		cowRay.cow2 = Make ("cow2", 0, 0, 0, false);
		cowRay.parking = Make ("parking2", 0, -3, 10, false);//where the truck delivers the cow
		cowRay.parking.AddComponent<Collider> ();
		Make ("parking1", 10, -3, 0).AddComponent<Collider> ();

		GameObject truck = Make ("truck", 0, 0, -20);
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<DriveScript> ().speed = 10;
		truck.AddComponent<CowRay2> ();
		GameObject camera = Make ("cowcamera", 0, 0, 0);
		camera.tag = "cowcamera";
		// CowCamera indexes this array with the "camera" pref, so 0 follows the cow and 1 the
		// truck.
		camera.AddComponent<CowCamera> ().targets = new[] { cow.transform, truck.transform };

		// The buttons in a row before the camera, raceTruck at the screen's origin.
		touchrace pad = Make ("Camera", 0, 0, -100).AddComponent<touchrace> ();
		pad.Camra = pad.gameObject.AddComponent<Camera> ();
		pad.Vehicle1 = truck;
		string[] buttons = { "raceTruck", "breakTruck", "raceButtonRight", "raceButtonLeft", "race", "breakButton" };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject button = Make (buttons[i], 50 * i, 0, -90);
			button.AddComponent<Collider> ();
			button.AddComponent<SpriteRenderer> ();
			// Each button name must also be the name of a public touchrace field, since GetField
			// finds the field by that name.
			typeof (touchrace).GetField (buttons[i]).SetValue (pad, button);
		}

		Input.held.Add (KeyCode.I);
		while (PlayerPrefs.GetInt ("camera") == 0)
			Engine.Step (0.02f);
		Input.held.Clear ();
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		while (Application.loadedLevelName == null)
		{
			Engine.Step (0.02f);
			// After the first frame the touch is Stationary, so it begins only once.
			Input.touches[0].phase = TouchPhase.Stationary;
		}
		foreach (string key in new[] { "camera", "Earning", "Time", "unlockedLevels" })
			Debug.Log (key + ": " + PlayerPrefs.GetInt (key));
		Debug.Log ("GameOver: " + PlayerPrefs.GetString ("GameOver") + ", loaded: " + Application.loadedLevelName);
	}
}
