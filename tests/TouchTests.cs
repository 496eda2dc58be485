/*
 * Tests of the touchrace pad. Pad builds six button boxes in a row at z 10 and two vehicles with
 * speed 8, and Press plays one frame with a single touch at an object's x. The camera sits at the
 * origin looking along z, so the ray from a touch at a button's x hits that button. A touch at x 0
 * falls short of the first box, which spans 1.5 to 2.5.
 */
using UnityEngine;
using Xunit;

public class TouchTests {

	// The six buttons stand in a row in front of the camera; the vehicles stand where no button is.
	static touchrace Pad () {
		Scene.New ();
		PlayerPrefs.SetInt ("Vehicle", 1);
		touchrace pad = new GameObject ("pad").AddComponent<touchrace> ();
		pad.Camra = pad.gameObject.AddComponent<Camera> ();
		string[] buttons = { "raceTruck", "breakTruck", "raceButtonRight", "raceButtonLeft", "race", "breakButton" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = Scene.Box (buttons[i], 2 + 2 * i, 0, 10);
			button.AddComponent<SpriteRenderer> ();
			typeof (touchrace).GetField (buttons[i]).SetValue (pad, button);
		}
		pad.Vehicle1 = new GameObject ("Vehicle1");
		pad.Vehicle2 = new GameObject ("Vehicle2");
		foreach (GameObject car in new[] { pad.Vehicle1, pad.Vehicle2 }) {
			car.AddComponent<Rigidbody> ();
			car.AddComponent<DriveScript> ().speed = 8;
		}
		return pad;
	}
	// One frame with one touch on the object.
	static void Press (GameObject at, TouchPhase phase) {
		// Only x is set, and y stays 0, the buttons' height.
		Input.touches = new[] { new Touch { position = new Vector2 { x = at.transform.position.x }, phase = phase } };
		Engine.Step (0.25f);
		Input.touches = new Touch[0];
	}
	static DriveScript Drive (GameObject vehicle) => vehicle.GetComponent<DriveScript> ();
	/// <summary>
	/// An unrotated vehicle faces +z, so velocity.z is its forward speed.
	/// </summary>
	static float Speed (GameObject vehicle) => vehicle.GetComponent<Rigidbody> ().velocity.z;

	[Fact]
	public void The_truck_button_drives_the_chosen_vehicle_until_lifted () {
		touchrace pad = Pad ();
		Press (pad.raceTruck, TouchPhase.Began);
		Assert.Equal ("Race Right1", pad.raceTruck.GetComponent<SpriteRenderer> ().sprite.name);
		Scene.Run (1);
		// At speed 8 over 0.25 seconds the truck moves 2 units a frame, so the two frames of Press
		// and Run give 4.
		Assert.Equal (new Vector3 (0, 0, 4), pad.Vehicle1.transform.position);
		Press (pad.raceTruck, TouchPhase.Ended);
		DriveScript drive = Drive (pad.Vehicle1);
		Assert.True (drive.steer == 0 && drive.accelerator == 0 && !drive.raceOn);
	}

	[Fact]
	public void The_buttons_steer_race_brake_and_ignore_misses () {
		touchrace pad = Pad ();
		Press (pad.Vehicle1, TouchPhase.Began);
		Assert.False (Drive (pad.Vehicle1).raceOn || Drive (pad.Vehicle2).raceOn);
		// A miss leaves the sprite unset, since a SpriteRenderer starts with none.
		Assert.Null (pad.raceTruck.GetComponent<SpriteRenderer> ().sprite);

		SpriteRenderer left = pad.raceButtonLeft.GetComponent<SpriteRenderer> ();
		Press (pad.raceButtonLeft, TouchPhase.Began);
		Assert.True (Drive (pad.Vehicle1).steer == -25 && left.color.a == 0.5f);
		Press (pad.raceButtonLeft, TouchPhase.Ended);
		Assert.True (Drive (pad.Vehicle1).steer == 0 && left.color.a == 1);

		// The race button drives Vehicle2 whichever vehicle is chosen.
		Press (pad.race, TouchPhase.Began);
		Assert.Equal (8, Speed (pad.Vehicle2));
		Assert.False (Drive (pad.Vehicle1).raceOn);

		// The brake holds Vehicle2 until released; then its truck button drives it.
		PlayerPrefs.SetInt ("Vehicle", 2);
		Press (pad.breakTruck, TouchPhase.Began);
		Press (pad.race, TouchPhase.Began);
		// Speed 0 comes from DriveScript's breakOn, which zeroes velocity each frame until
		// releaseBreak. The test expects the truck button to release it.
		Assert.Equal (0, Speed (pad.Vehicle2));
		Press (pad.race, TouchPhase.Ended);
		Press (pad.raceTruck, TouchPhase.Began);
		Assert.Equal (8, Speed (pad.Vehicle2));
	}
}
