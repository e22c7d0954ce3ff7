using UnityEngine;

[System.Serializable]
public class btnRestart : MonoBehaviour {
public void OnClick() {
	// Time scale is reset first so the reloaded race is not left paused.
	Time.timeScale = 1;
	Application.LoadLevel(Application.loadedLevel); //reload the current scene
	 
}
}
