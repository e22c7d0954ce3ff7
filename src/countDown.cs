/*
 * Runs a start countdown on this object's UILabel while the game is frozen: Start sets timeScale
 * to 0 and records the real clock. Update shows "2" between 2 and 3 seconds and "1" between 3 and
 * 4, and after 4 starts SwitchGo. SwitchGo shows "Go!", unfreezes time, clears the label half a
 * second later, then sets SwitchOff and activates inGame.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class countDown : MonoBehaviour {
public float vTime;
public bool SwitchOff;
public GameObject inGame;
private float startTime;

public void Start () {
Time.timeScale = 0;
startTime = Time.realtimeSinceStartup;
}

public void Update () {

    if (SwitchOff == false) {
        // realtimeSinceStartup keeps counting while timeScale is 0, unlike Time.time.
        float elapsed = Time.realtimeSinceStartup - startTime;
        if (elapsed > 2 && elapsed < 3) {
            Switch2();
        }

        if (elapsed > 3 && elapsed < 4) {
            Switch1();
        }
    
    
        if (elapsed > 4) {
            StartCoroutine(SwitchGo());
        }
    }   
}

public void Switch2() {
    Debug.Log("2");
    UILabel lblCount;
    lblCount = gameObject.GetComponent<UILabel>();
    lblCount.text = "2";
}

public void Switch1() {
    Debug.Log("1");
    UILabel lblCount;
    lblCount = gameObject.GetComponent<UILabel>();
    lblCount.text = "1";
}

// Changes the HUD to show that the game has started 
public IEnumerator SwitchGo() {
    Debug.Log("go");
    UILabel lblCount;
    lblCount = gameObject.GetComponent<UILabel>();
    lblCount.text = "Go!";
    Time.timeScale = 1;
    // WaitForSeconds runs on scaled time, so this wait can only end because the line above set
    // timeScale back to 1.
    yield return new WaitForSeconds(0.5f);
    lblCount.text = "";
    SwitchOff = true;
    NGUITools.SetActive(inGame, true);


}

}
