/*
 * Deactivates its own object when any collider enters its trigger.
 */
using UnityEngine;

public class RoadBuilder : MonoBehaviour
{

    
    private void OnTriggerEnter(Collider other)
    {
        gameObject.SetActive(false);
    }

}
