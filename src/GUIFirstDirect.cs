using UnityEngine;

// The cow's first-direction GUI; CowRay switches it off when the cow reaches parking1.
public class GUIFirstDirect : MonoBehaviour {
}
