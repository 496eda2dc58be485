/*
 * Sets up a level and plays its win sequence: Start stores the loaded level index and hides the
 * HUD, steering and wheat, then Level3Button shows the wheat, hides the button, waits firstWait
 * seconds and shows the mud.
 */
using UnityEngine;
using System.Collections;

public class Level3 : MonoBehaviour {

	public MyGameController GameController;
	public HudCameraScript hud;

	public GameObject button;
	public GameObject wheat;
	public GameObject MudOnTruck;
	public int firstWait;
	public int secondWait;

	public GameObject Steer;


	// Use this for initialization
	void Start () {
	
		PlayerPrefs.SetInt("LoadLevel", Application.loadedLevel);	
		hud.enabled = false;
		Steer.SetActive (false);
		wheat.SetActive(false);
		print (wheat);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Level3Button()
	{
		StartCoroutine("GameWin");
	}
	IEnumerator GameWin()
	{
		wheat.SetActive(true);
		button.SetActive(false);

		yield return new WaitForSeconds (firstWait);

		MudOnTruck.SetActive(true);
				
		// A second coroutine reports success secondWait seconds after the mud appears, which is
		// firstWait plus secondWait after the call.
		StartSecondWait();
		
	}
	void StartSecondWait()
	{
		
		StartCoroutine (WaitThenSucceed());
	}
	
	IEnumerator WaitThenSucceed()
	{
		yield return new WaitForSeconds (secondWait);
		
		GameController.GameSuccess();
	}
}
