/*
 * Hides one object tagged Arrow when anything enters this object's trigger.
 */
using UnityEngine;
public class RemoveArrow : MonoBehaviour
{
    GameObject Arrow;
    void Start()
    {

        // Looked up once at start, so later arrows are not found.
        Arrow = GameObject.FindGameObjectWithTag("Arrow");
    }
    void Update()
    {

    }
        void OnTriggerEnter()
    {

        Arrow.SetActive(false);
    }
}
