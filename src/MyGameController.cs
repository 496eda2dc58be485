using UnityEngine;

public class MyGameController : MonoBehaviour {

	// Ends the level as CowRay2 does at parking2; a second call writes the same values again.
	public void GameSuccess()
	{
		if(PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel-2)
		{PlayerPrefs.SetInt("unlockedLevels",Application.loadedLevel-2);}
		PlayerPrefs.SetInt("Earning",200);
		PlayerPrefs.SetInt("Time",(int)GameObject.FindWithTag("Hud Camera").GetComponent<HudCameraScript>().remaningTime);
		PlayerPrefs.SetString("GameOver","LevelComplete");
		Application.LoadLevel("Game Over");
	}
}
