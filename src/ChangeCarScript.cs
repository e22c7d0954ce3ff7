/*
 * Reads the chosen car index from the PlayerPrefs key "Selected", hides every chassis object but
 * the chosen one, and gives the Player-tagged car's CarControleScript that car's top speed and
 * five gear ratio values. Start calls ChassisSelector first because it fills thisTopSpeed, which
 * Start then copies to the controller. An index outside 1 to 6, including the 0 GetInt returns
 * when the key is unset, hides nothing, leaves the ratios unchanged and passes on whatever
 * thisTopSpeed already holds. In every branch the top gear value is the top speed plus 10, for
 * example 150 and 160 for car 1.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCarScript : MonoBehaviour
{
    /// <summary>
    /// Chassis1 to Chassis6 match indices 1 to 6; a branch only deactivates the other five, so the
    /// chosen one keeps its scene state.
    /// </summary>
    public GameObject Chassis1;
    public GameObject Chassis2;
    public GameObject Chassis3;
    public GameObject Chassis4;
    public GameObject Chassis5;
    public GameObject Chassis6;
    /// <summary>
    /// The inspector value is replaced in Start by the stored index.
    /// </summary>
    public int ppSelectedCar = 0;
    /// <summary>
    /// Written by ChassisSelector and then pushed to the controller by Start.
    /// </summary>
    public float thisTopSpeed;

    void  Start (){
        ppSelectedCar = PlayerPrefs.GetInt("Selected");
        // Must run before the topSpeed assignment, which reads thisTopSpeed.
        ChassisSelector();
        ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).topSpeed = thisTopSpeed;
    }
    
     void  ChassisSelector (){
       
        if (ppSelectedCar == 1)  //<-- Selecting a car by putting it's index into ppSelectedCar will activate the
        {                       //regular chassis and deactivate all others.
            // The gear ratio array on the controller needs at least five entries, indices 0 to 4,
            // for every branch.
            Chassis2.active = false;
            Chassis3.active = false;
            Chassis4.active = false;
            Chassis5.active = false;
            Chassis6.active = false;
            // Car 1 has the lowest top speed; its ratios 30, 60, 90, 120 form the base the other
            // cars vary from.
            thisTopSpeed = 150;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 30;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 60;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 90;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 120;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] =160;
        }
        
        // Same lower ratios as car 1; only the top gear rises, to 170, with the 160 top speed.
        if (ppSelectedCar == 2)
        {
            Chassis1.active = false;
            Chassis3.active = false;
            Chassis4.active = false;
            Chassis5.active = false;
            Chassis6.active = false;
            thisTopSpeed = 160;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 30;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 60;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 90;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 120;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] = 170;
        }
        
        // Each of the lower four ratios sits 5 above car 1's, and the top gear is 180.
        if (ppSelectedCar == 3)
        {
            Chassis1.active = false;
            Chassis2.active = false;
            Chassis4.active = false;
            Chassis5.active = false;
            Chassis6.active = false;
            thisTopSpeed = 170;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 35;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 65;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 95;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 125;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] = 180;
        }
        
        // Lower ratios rise by 10 to 20 over car 1's, with top speed 190 and top gear 200.
        if (ppSelectedCar == 4)
        {
            Chassis1.active = false;
            Chassis2.active = false;
            Chassis3.active = false;
            Chassis5.active = false;
            Chassis6.active = false;
            thisTopSpeed = 190;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 45;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 75;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 105;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 140;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] = 200;
        }
        
        // The highest low gears of all cars, starting at 70, with top speed 218.
        if (ppSelectedCar == 5)
        {
            Chassis1.active = false;
            Chassis2.active = false;
            Chassis3.active = false;
            Chassis4.active = false;
            Chassis6.active = false;
            thisTopSpeed = 218;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 70;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 100;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 130;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 170;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] = 228;
        }
        
        // Second gear at 50 is below car 1's 60, while top speed 250 and top gear 260 are the
        // highest.
        if (ppSelectedCar == 6)
        {
            Chassis1.active = false;
            Chassis2.active = false;
            Chassis3.active = false;
            Chassis4.active = false;
            Chassis5.active = false;
            thisTopSpeed = 250;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[0] = 30;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[1] = 50;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[2] = 90;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[3] = 150;
            ((CarControleScript) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CarControleScript))).gearRatio[4] = 260;
        }
    }
}
