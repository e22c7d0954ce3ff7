using UnityEngine;

// Used to add the UI object as a persistent gameobject, and refreshes UI

[System.Serializable]
public class SceneStart : MonoBehaviour {
public GameObject UIVar;

public void Awake () {
			// Keeps the UI object alive across scene loads so it is not rebuilt.
			DontDestroyOnLoad(UIVar);
			UIRoot.Broadcast("Refresh");
}
}
