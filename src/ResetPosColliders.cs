using UnityEngine;

[System.Serializable]
public class ResetPosColliders : MonoBehaviour {
// The position detectors that the player's pass turns back on
public GameObject[] arDetectors;

public void Start() {
	// Only detectors active at Start are found, because inactive objects are skipped by the tag
	// search.
	arDetectors = GameObject.FindGameObjectsWithTag("PositionDetector");
}

// When the collision on the spawn object is the player, reset all detectors
public void OnTriggerEnter ( Collider collision ) {
	// The triggering collider's parent must be named "Player".
	if (collision.transform.parent.gameObject.name == "Player") {
		foreach (GameObject detector in arDetectors) {
			detector.active = true;
		}
	} 
}

}
