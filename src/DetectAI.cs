/*
 * Tallies trigger entries per AI car in one counter each, matching the car by its parent object's
 * name AI-1 to AI-5, and adds one to CarsAhead when an entry finds that car's counter above 2. The
 * five blocks are identical apart from the name and the counter they use.
 */
using UnityEngine;

[System.Serializable]
public class DetectAI : MonoBehaviour {
public int AI_I;
public int AI_II;
public int AI_III;
public int AI_IV;
public int AI_V;
public int CarsAhead;

public void OnTriggerEnter(Collider collision) {
    if (collision.transform.parent.gameObject.name == "AI-1") {
        // Starting from 0, entries one to three raise the counter to 3 and the fourth adds to
        // CarsAhead; -100 then needs 103 entries to climb back to 3.
        if (AI_I <= 2) {
            AI_I++;
        } else {
            CarsAhead++;
            AI_I = -100;
        }
    }
 
    if (collision.transform.parent.gameObject.name == "AI-2") {
        if (AI_II <= 2) {
            AI_II++;
        } else {
            CarsAhead++;
            AI_II = -100;
        }
    } 	
    if (collision.transform.parent.gameObject.name == "AI-3") {
        if (AI_III <= 2) {
            AI_III++;
        } else {
            CarsAhead++;
               AI_III = -100;
        }
    } 		
 
    if (collision.transform.parent.gameObject.name == "AI-4") {
        if (AI_IV <= 2) {
            AI_IV++;
        } else {
            CarsAhead++;
               AI_IV = -100;
        }
    }      
    if (collision.transform.parent.gameObject.name == "AI-5") {
        if (AI_V <= 2) {
            AI_V++;
        } else {
            CarsAhead++;
               AI_V = -100;
        }
    } 		
}
}
