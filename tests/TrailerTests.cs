/*
 * Tests of loading the cow into the trailer with CarRay and CowRay. Build gives the ray its
 * joystic1, joystic2, cow2 and parking fields by reflection, puts a parking1 box 4 below, and
 * points CowCamera at the ray's object and a trailer at x 20. Loaded checks that the shown objects
 * flipped, the "camera" pref became 1 and the camera moved onto the trailer plus its offset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrailerTests {

	GameObject[] parts;
	CowCamera cowCamera;

	// Only joystic1 shown; parking1 4 below x; the cowcamera on the car or cow, then on the trailer.
	void Build (MonoBehaviour ray, float x) {
		parts = new[] { "joystic1", "joystic2", "cow2", "parking" }.Select (name => new GameObject (name)).Append (Scene.Box ("parking1", x, -4, 0)).ToArray ();
		for (int i = 0; i < 4; i++) {
			// Each ray type needs public fields with these exact names, or GetField gives null.
			ray.GetType ().GetField (parts[i].name).SetValue (ray, parts[i]);
			parts[i].SetActive (i == 0);
		}
		GameObject camera = new GameObject ("cowcamera");
		camera.tag = "cowcamera";
		cowCamera = camera.AddComponent<CowCamera> ();
		cowCamera.targets = new[] { ray.transform, new GameObject ("trailer").transform };
		cowCamera.targets[1].position = new Vector3 (20, 0, 0);
		cowCamera.offset = new Vector3 (0, 2, -5);
	}
	void Loaded () {
		Assert.Equal (new[] { false, true, true, true, false }, parts.Select (p => p.activeSelf));
		Assert.Equal (1, PlayerPrefs.GetInt ("camera"));
		// The trailer's (20, 0, 0) plus the offset (0, 2, -5).
		Assert.Equal (new Vector3 (20, 2, -5), cowCamera.transform.position);
	}

	[Fact]
	public void The_car_over_parking1_loads_the_cow () {
		Scene.New ();
		Build (new GameObject ("car").AddComponent<CarRay> (), 0);
		Scene.Run (2);
		Loaded ();
	}

	[Fact]
	public void The_cow_walks_into_the_trailer () {
		Scene.New ();
		GameObject cow = new GameObject ("cow");
		cow.AddComponent<Rigidbody> ();
		Animation animation = cow.AddComponent<Animation> ();
		cow.AddComponent<CowMovement> ();
		Build (cow.AddComponent<CowRay> (), 5);
		GUIFirstDirect gui = cow.AddComponent<GUIFirstDirect> ();
		Input.held.Add (KeyCode.I);
		Scene.Run (4);
		Assert.Equal (5, cow.transform.position.x);
		Assert.True (animation.IsPlaying ("walk") && gui.enabled);
		Scene.Run (1);
		Input.held.Clear ();
		Scene.Run (1);
		Loaded ();
		Assert.False (gui.enabled);
		Assert.True (animation.IsPlaying ("idle1"));
	}

	[Fact]
	public void Nothing_happens_over_another_object_or_too_far_below () {
		// "ground" is the wrong name at the right depth, and parking1 at -4.6 is the right name
		// too far below.
		foreach ((string name, float y) in new[] { ("ground", -4f), ("parking1", -4.6f) }) {
			Scene.New ();
			new GameObject ("car").AddComponent<CarRay> ();
			// The cow stands 10 along x, over the second box, while the car stays over the first.
			new GameObject ("cow").AddComponent<CowRay> ().transform.position = new Vector3 (10, 0, 0);
			GameObject[] below = { Scene.Box (name, 0, y, 0), Scene.Box (name, 10, y, 0) };
			Scene.Run (2);
			Assert.Equal (0, PlayerPrefs.GetInt ("camera"));
			Assert.True (below[0].activeSelf && below[1].activeSelf);
		}
	}
}
