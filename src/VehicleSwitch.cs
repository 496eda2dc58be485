using UnityEngine;

public class VehicleSwitch : MonoBehaviour
{
    /// <summary>
    /// Set in Start from the scene object named MyGameController.
    /// </summary>
    private MyGameController GC;
    // Use this for initialization
    void Start()
    {
        //in Start so that it loads on scene change
        GC = GameObject.Find("MyGameController").GetComponent<MyGameController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Only an object tagged EP completes the level; other entries are ignored.
        if (other.gameObject.tag == "EP") {
            GC.GameSuccess ();
        }
    }
}
