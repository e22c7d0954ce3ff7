/*
 * Clicking the attached UI element loads the scene at build index 1.
 */
using UnityEngine;

[System.Serializable]
public class btnSplash : MonoBehaviour {
public void OnClick() {
	Application.LoadLevel(1);
}
}
