/*
 * Counts the player's laps through trigger volumes and, after the last lap, ends the race: it
 * stops driving and music, pauses time, ranks the player against the AI cars, shows place and
 * prize, and adds the prize to the money stored in PlayerPrefs. A start-line crossing counts only
 * if a CheckPoint trigger has set hitCheckpoint since the previous counted crossing, so reversing
 * over the line adds nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarGameScript : MonoBehaviour
{
    public int LapCount;
    
    public bool hitCheckpoint;

    public MonoBehaviour carEngineScript;

    public AudioClip winSound;
    
    public int FinalPosition;
    
    public GameObject[] arrEnemies;
    
    public int eLapCount;
    
    public string ending;
    
    public int earnings = 0;
    
    public int FirstEarns;

    public int SecondEarns;

    public int ThirdEarns;

    public int ppStoredMoney;
    
    public GameObject panel2;
    
    public GameObject lblMoney;
    
    public GameObject lblPlace;
    
    public UILabel moneyStore;
    
    public UILabel placeStore;

    public AudioSource MusicSource;

    void  Start (){
        ppStoredMoney = PlayerPrefs.GetInt("Money");
        arrEnemies =  GameObject.FindGameObjectsWithTag("AI") ;
        FinalPosition = 1;
        LapCount = 0;
        
        hitCheckpoint = true;
        carEngineScript = (CarControleScript) gameObject.GetComponent(typeof(CarControleScript));

    }

    void  OnTriggerEnter ( Collider other   ){
        if (other.CompareTag("StartFlag") && hitCheckpoint)
        {
            // hitCheckpoint starts true, so the first crossing takes LapCount from 0 to 1;
            // crossings at 0, 1 and 2 count, and the crossing made with LapCount at 3 starts
            // GameOver.
            if (LapCount <= 2)
            {
                LapCount++;
                hitCheckpoint = false;
            }
             
            else
            { 
                 StartCoroutine(GameOver());
            }
       }
       
        if (other.CompareTag("CheckPoint")){
            hitCheckpoint = true;
        }
    }
    
    IEnumerator GameOver (){
        audio.Stop();
        // The wait must come before Time.timeScale is set to 0, since WaitForSeconds counts scaled
        // time and would never end while paused.
        yield return new WaitForSeconds (.4f);
        carEngineScript.enabled = false; //<-- Turn off driving
        MusicSource.enabled = false;
        audio.pitch = 1;
        audio.PlayOneShot(winSound);


        Time.timeScale = 0; //<-- Pause time
        // FindPosition fills FinalPosition, ending and earnings, which the labels and the saved
        // total read next.
        FindPosition();
        placeStore = (UILabel) lblPlace.GetComponent(typeof(UILabel));
        moneyStore = (UILabel) lblMoney.GetComponent(typeof(UILabel));
        placeStore.text = FinalPosition.ToString() + ending;
        moneyStore.text = "$" + earnings;
        // Adds to the money read in Start.
        PlayerPrefs.SetInt("Money", ppStoredMoney + earnings);
        NGUITools.SetActive(panel2, true);
        GameObject panel1 = GameObject.Find("Panel - Playing UI");
        NGUITools.SetActive(panel1, false);
    }
    
    void  FindPosition (){
    foreach (GameObject enemy in arrEnemies) 
        {
            eLapCount = ((EnemyGameScript) enemy.GetComponent(typeof(EnemyGameScript))).LapCount;
            // Each AI whose LapCount is exactly 4 counts as ahead; two such cars give
            // FinalPosition 3, "rd" and ThirdEarns.
            if (eLapCount == 4)
                FinalPosition++;
        }
        
        if (FinalPosition == 1)
        {
            ending = "st";
            earnings = FirstEarns;
        }
        if (FinalPosition == 2)
        {
            ending = "nd";
            earnings = SecondEarns;
        }
        if (FinalPosition == 3)
        {
            ending = "rd";
            earnings = ThirdEarns;
        }
        // Places 4 to 6 get a fixed 50; above 6 neither ending nor earnings is set here.
        if (FinalPosition == 4 || FinalPosition == 5 || FinalPosition == 6)
        {
            ending = "th";
            earnings = 50;
        }
    }
}
