/*
 * Each frame, reads carPos from the PosCounter on the player and on five AI objects and ranks the
 * player as 1 plus the number of AI cars with a strictly higher count, then shows that rank with
 * an ordinal suffix on this UILabel. Ties go to the player. For example, player 5 against AI
 * counts 6, 5, 4, 7 and 2 has two higher, so pCounter is 3 and the label reads "3rd".
 */
using UnityEngine;

[System.Serializable]
public class lblPosition : MonoBehaviour {
public GameObject Player;
public GameObject AI1;
public GameObject AI2;
public GameObject AI3;
public GameObject AI4;
public GameObject AI5;
// There pos
public int carPos;
public int aiPos1;
public int aiPos2;
public int aiPos3;
public int aiPos4;
public int aiPos5;
public int PlayerPos;
// pCounter is your position
public int pCounter = 1;
public string pString;

public void Start() {
}

public void Update() {
    carPos = Player.GetComponent<PosCounter>().carPos;
    aiPos1 = AI1.GetComponent<PosCounter>().carPos;
    aiPos2 = AI2.GetComponent<PosCounter>().carPos;
    aiPos3 = AI3.GetComponent<PosCounter>().carPos;   
    aiPos4 = AI4.GetComponent<PosCounter>().carPos;
    aiPos5 = AI5.GetComponent<PosCounter>().carPos;
    
    int[] aiPos = new int[] {aiPos1, aiPos2, aiPos3, aiPos4, aiPos5}; 
    // Reset every frame so the rank is rebuilt, not added onto the last frame's value.
    pCounter = 1;
    foreach (int aiCarPos in aiPos) {
        if (aiCarPos > carPos) {
            pCounter++;
        }
    }
    UpdatePos();
}

public void UpdatePos() {
UILabel lbl;
	lbl = gameObject.GetComponent<UILabel>();
    
    if (pCounter == 1) {
        pString = pCounter.ToString() + "st";
    }
    
    if (pCounter == 2) {
        pString = pCounter.ToString() + "nd";
    }
    
    if (pCounter == 3) {
        pString = pCounter.ToString() + "rd";
    }
    
    // With five AI cars pCounter can only be 1 to 6, so every case gets a suffix.
    if (pCounter == 4 || pCounter == 5 || pCounter == 6) {
        pString = pCounter.ToString() + "th";
    }
    
    lbl.text = pString;

}

}
