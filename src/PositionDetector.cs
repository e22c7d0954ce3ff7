using UnityEngine;

[System.Serializable]
public class PositionDetector : MonoBehaviour {
public BoxCollider bCol;
// True if AI, false if player
public bool typeAI;
// The object to change label of
public GameObject labelGO;
public int numberThrough;

public void Start() {
    
    bCol = gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;
}

/// <summary>
/// An AI detector raises the position count of every AI car passing it; a player detector raises
/// the player's count once and then turns itself off.
/// </summary>
public void OnTriggerEnter ( Collider collision ) {
    
    if (collision.tag == "AIPos" && typeAI) {
        //Find the position counter attached to the ai colliding
        PosCounter theAICounter;
        theAICounter = collision.GetComponent<PosCounter>();
        theAICounter.carPos = theAICounter.carPos + 1;
        numberThrough++;
    }  
        if (collision.tag == "PlayerPos" && typeAI == false) {
            PosCounter thePlayerCounter;
            thePlayerCounter = collision.GetComponent<PosCounter>();
            thePlayerCounter.carPos = thePlayerCounter.carPos + 1;
			// ResetPosColliders turns this detector back on when the player reaches the spawn
			// trigger.
			bCol.active = false;
    }
}


public void Update() {
}
}
