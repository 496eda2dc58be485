using UnityEngine;

public class NewArrowPos : MonoBehaviour {

	public GameObject arrow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collider entering hides the arrow, because its tag is never checked.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		arrow.SetActive(false);
	}
}
