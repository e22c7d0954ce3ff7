/*
 * Counts laps for a car: a StartFlag-tagged trigger adds a lap only if a CheckPoint-tagged trigger
 * was entered since the last count, and Start arms the first crossing. Once LapCount is 3, a
 * StartFlag entry sets it to 4.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGameScript : MonoBehaviour {
public int LapCount;
public bool hitCheckpoint;

public void Start () {
		LapCount = 0;
		hitCheckpoint = true;
}
 
public void OnTriggerEnter ( Collider other ) {
        if (other.CompareTag("StartFlag") && hitCheckpoint){
         if (LapCount <= 2) {
       LapCount++;	
       hitCheckpoint = false;
   }  else {
       LapCount = 4;
   }			
       }
      
if (other.CompareTag("CheckPoint")) {
	hitCheckpoint = true;
	}  
   
}
}
