/*
 * Restores normal time flow on click, undoing the race-end pause.
 */
using UnityEngine;

[System.Serializable]
public class BackScript : MonoBehaviour
{
    void  OnClick (){
       Time.timeScale = 1;
    }
}
