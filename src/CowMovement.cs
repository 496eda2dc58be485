using UnityEngine;

public class CowMovement : MonoBehaviour {

	Animation anim;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.I))
		{
			rigidbody.velocity=new Vector3(5f,0,0);
			anim.Play("walk");	
		}
	}
}
