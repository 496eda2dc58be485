/*
 * xUnit tests that play each level's scripts on the stub engine in 0.25-second frames through
 * Scene, and check the prefs a win leaves. Most tests build boxes and a vehicle that Scene.Drive
 * moves one unit along x a frame, so a test can name the frame in which an overlap happens. WinsIn
 * then checks that success arrives in exactly that frame and no earlier.
 */
using UnityEngine;
using Xunit;

public class LevelTests {

	[Fact]
	public void A_vehicle_entering_a_waypoint_hides_its_arrow () {
		Scene.New ();
		// arrow3 is reached only through its "Arrow" tag, since no field is set on RemoveArrow
		// here.
		GameObject arrow1 = new GameObject ("arrow1"), arrow2 = new GameObject ("arrow2"), arrow3 = new GameObject ("arrow3");
		arrow3.tag = "Arrow";
		Scene.Box ("waypoint1", 4, 0, 0, true).AddComponent<ArrowHider> ().Arrow = arrow1;
		Scene.Box ("waypoint2", 8, 0, 0, true).AddComponent<NewArrowPos> ().arrow = arrow2;
		Scene.Box ("waypoint3", 12, 0, 0, true).AddComponent<RemoveArrow> ();
		// Both scales are 1, so the car overlaps a waypoint only when its x equals the waypoint's
		// x. That gives frames 4, 8 and 12 for the three waypoints, and each is a trigger, so
		// OnTriggerEnter is sent.
		Scene.Drive (Scene.Box ("car", 0, 0, 0));
		Scene.Run (12);
		Assert.False (arrow1.activeSelf || arrow2.activeSelf || arrow3.activeSelf);
	}

	[Fact]
	public void Centre_turns_the_wheels_and_sets_the_centre_of_mass () {
		Scene.New ();
		GameObject truck = new GameObject ("truck");
		Centre centre = truck.AddComponent<Centre> ();
		centre.cnt = new Vector3 (0, -0.5f, 0.2f);
		centre.wc = new[] { new GameObject ("wheel").AddComponent<WheelCollider> () };
		truck.AddComponent<Rigidbody> ();
		Scene.Run (20);
		// 5 seconds: 30 degrees about x.
		Vector3 up = centre.wc[0].transform.TransformDirection (Vector3.up);
		// The up vector after 30 degrees about x is (0, cos 30, sin 30), which is 0.866 and 0.5.
		Assert.Equal (0.866, up.y, 3);
		Assert.Equal (0.5, up.z, 3);
		Assert.Equal (centre.cnt, truck.GetComponent<Rigidbody> ().centerOfMass);
	}

	[Fact]
	public void The_truck_over_parking2_delivers_and_never_lowers_unlockedLevels () {
		// For (1, 3), level 5 less 2 raises 1 to 3. For (7, 7), 7 is already above 3, so it stays.
		foreach ((int before, int after) in new[] { (1, 3), (7, 7) }) {
			Scene.New (5);
			Scene.Controller ();
			PlayerPrefs.SetInt ("unlockedLevels", before);
			new GameObject ("truck").AddComponent<CowRay2> ();
			Scene.Box ("parking2", 0, -3, 0);
			Scene.Run (1);
			Assert.True (Scene.Won);
			Assert.Equal (after, PlayerPrefs.GetInt ("unlockedLevels"));
			// The HUD starts at 30 and one 0.25-second frame runs, so 29.75 truncates to 29.
			Assert.Equal (29, PlayerPrefs.GetInt ("Time"));
		}
	}

	// No success in the frames before the last one, success in it.
	static void WinsIn (int frames) {
		Scene.Run (frames - 1);
		Assert.False (Scene.Won);
		Scene.Run (1);
		Assert.True (Scene.Won);
	}

	[Fact]
	public void Level3_button_shows_the_wheat_then_the_mud_then_wins () {
		Scene.New (4);
		PlayerPrefs.SetInt ("unlockedLevels", 5);
		Level3 level = new GameObject ("Level3").AddComponent<Level3> ();
		level.GameController = Scene.Controller ();
		level.hud = level.GameController.GetComponent<HudCameraScript> ();
		level.button = new GameObject ("button");
		level.wheat = new GameObject ("wheat");
		level.MudOnTruck = new GameObject ("mud");
		level.MudOnTruck.SetActive (false);
		level.Steer = new GameObject ("Steer");
		level.firstWait = 2;
		level.secondWait = 3;
		Scene.Run (1);
		Assert.Equal (4, PlayerPrefs.GetInt ("LoadLevel"));
		Assert.False (level.hud.enabled || level.Steer.activeSelf || level.wheat.activeSelf);
		level.Level3Button ();
		Assert.True (level.wheat.activeSelf && !level.button.activeSelf);
		Scene.Run (7);
		Assert.False (level.MudOnTruck.activeSelf);
		Scene.Run (1);
		Assert.True (level.MudOnTruck.activeSelf);
		WinsIn (12);
		// The index 4 less 2 is 2, which is below the stored 5, so unlockedLevels stays 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void The_blade_levels_the_sand_down_to_Level () {
		Scene.New (6);
		Scene.Controller ();
		GameObject sand = Scene.Box ("sand", 0, 0, 0);
		sand.transform.localScale = new Vector3 (4, 1, 9.5f);
		sand.AddComponent<MySandLevel> ().Level = 2;
		Scene.Box ("blade", 0, 0, 0);
		// 3.75 a frame: 2 after two frames, seen in the third.
		WinsIn (3);
		// Level 6 less 2 gives 4, raised from the empty pref's 0.
		Assert.Equal (4, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	// Two boxes that the vehicle reaches in frames 3 and 6: success comes in frame 7.
	static void Boxes (string tag, bool trigger) {
		Scene.New ();
		Scene.Controller ();
		Scene.Box ("box1", 3, 0, 0, trigger).tag = tag;
		Scene.Box ("box2", 6, 0, 0, trigger).tag = tag;
	}

	[Fact]
	public void Rocks_driven_into_are_destroyed_then_the_level_is_won () {
		Boxes ("LevelRock", false);
		// Here the dozer is the trigger and the rocks are not, so entering still sends
		// OnTriggerEnter both ways.
		Scene.Drive (Scene.Box ("dozer", 0, 0, 0, true)).AddComponent<OffRoadConsLevel1> ();
		WinsIn (7);
	}

	[Fact]
	public void Road_patches_driven_over_hide_then_the_level_is_won () {
		Boxes ("RoadPatch", true);
		foreach (GameObject patch in GameObject.FindGameObjectsWithTag ("RoadPatch"))
			patch.AddComponent<RoadBuilder> ();
		new GameObject ("road").AddComponent<RoadComplete> ();
		Scene.Drive (Scene.Box ("roller", 0, 0, 0));
		WinsIn (7);
	}

	[Fact]
	public void Only_the_end_point_wins () {
		Boxes ("EP", true);
		// After the retag, box1 is passed in frame 3 without a win, and box2 at x 6 wins in the
		// sixth frame.
		GameObject.Find ("box1").tag = "Untagged";
		Scene.Drive (Scene.Box ("vehicle", 0, 0, 0)).AddComponent<VehicleSwitch> ();
		WinsIn (6);
	}

	[Fact]
	public void Wheat_plants_touched_are_harvested_then_the_level_is_won () {
		Boxes ("wheatplant", false);
		WheatLevel level = Scene.Drive (Scene.Box ("harvester", 0, 0, 0, true)).AddComponent<WheatLevel> ();
		level.GameController = GameObject.Find ("MyGameController").GetComponent<MyGameController> ();
		WinsIn (7);
	}
}
