/*
 * Clicking the attached UI element loads the scene at build index 3.
 */
using UnityEngine;

[System.Serializable]
public class Track2 : MonoBehaviour {
public void OnClick() {
	Application.LoadLevel(3);
}
}
