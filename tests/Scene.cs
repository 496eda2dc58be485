using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene {

	public static void New (int level = 0) {
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Application.loadedLevel = level;
		Application.loadedLevelName = null;
	}
	public static GameObject Box (string name, float x, float y, float z, bool trigger = false) {
		GameObject box = new GameObject (name);
		box.transform.position = new Vector3 (x, y, z);
		box.AddComponent<Collider> ().isTrigger = trigger;
		return box;
	}
	// Moves one unit along x a frame.
	public static GameObject Drive (GameObject vehicle) {
		vehicle.AddComponent<Rigidbody> ().velocity = new Vector3 (4, 0, 0);
		return vehicle;
	}
	public static void Run (int frames) {
		for (int i = 0; i < frames; i++)
			Engine.Step (0.25f);
	}
	// The controller that level success is called on, with the HUD that it reads.
	public static MyGameController Controller () {
		GameObject controller = new GameObject ("MyGameController");
		controller.tag = "Hud Camera";
		controller.AddComponent<HudCameraScript> ().remaningTime = 30;
		return controller.AddComponent<MyGameController> ();
	}
	public static bool Won => PlayerPrefs.GetString ("GameOver") == "LevelComplete" && PlayerPrefs.GetInt ("Earning") == 200 && Application.loadedLevelName == "Game Over";
}
