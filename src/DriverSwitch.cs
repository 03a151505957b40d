/*
 * Swaps which of three paired driver objects is visible, starting with the ollie objects shown and
 * their carter counterparts hidden. Each switch method flips all three pairs. It then finds the
 * object named Controller and uses its ControlScript to show a mode message and play the switch
 * sound.
 */
using UnityEngine;

public class DriverSwitch : MonoBehaviour {
    public GameObject ollie;
    public GameObject carter;
    public GameObject ollie2;
    public GameObject carter2;
    public GameObject ollie3;
    public GameObject carter3;

    void Start() {
    ollie.SetActive(true);
    carter.SetActive(false);
    ollie2.SetActive(true);
    carter2.SetActive(false);
    ollie3.SetActive(true);
    carter3.SetActive(false);
    }




    public void driversCartAct (){
    ollie.SetActive(false);
    carter.SetActive(true);
    ollie2.SetActive(false);
    carter2.SetActive(true);
    ollie3.SetActive(false);
    carter3.SetActive(true);
    var thegamecontroller = GameObject.Find ("Controller");
    ControlScript controller = thegamecontroller.GetComponent<ControlScript>();
    // messangertxt must be set before sendtomessenger, which reads this field to fill the
    // Messenger text.
    controller.messangertxt = "Carter Mode Activated";
    controller.sendtomessenger();
    controller.playsound();
   }

    public void driversOllieAct (){
    ollie.SetActive(true);
    carter.SetActive(false);
    ollie2.SetActive(true);
    carter2.SetActive(false);
    ollie3.SetActive(true);
    carter3.SetActive(false);
    var thegamecontroller = GameObject.Find ("Controller");
    ControlScript controller = thegamecontroller.GetComponent<ControlScript>();
    controller.messangertxt = "Ollie Mode Activated";
    controller.sendtomessenger();
    controller.playsound();
   }
}
