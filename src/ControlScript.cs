/*
 * Runs a timed round that counts collected snowmen, shows brief on-screen messages, plays sounds
 * and keeps the best count in PlayerPrefs. Start schedules a once-per-second countdown that
 * rewrites niceTime. Update copies niceTime to the timer text until timeRemaining reaches zero,
 * then calls gameover once. Callers post a message by setting messangertxt and then calling
 * sendtomessenger. UI texts are found by object name each time they are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlScript : MonoBehaviour {
    public int snowcounttotal;
    public Text txt;
    public Text txt2;
    public Text txt3;
    public string messangertxt;
    public AudioClip driverswitch;
    public AudioClip snowman;
    public AudioClip newrecordsound;
    public GameObject timer;
    public int worldrecord;
    public GameObject restart;

    public float timeRemaining = 200;

    public string niceTime;

    /// <summary>
    /// Set after gameover runs, so Update does not call it again on the other frames in which
    /// timeRemaining is still zero.
    /// </summary>
    private bool timeIsUp;


void Awake (){
        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is nonzero.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
   }

    public void bonussound (){
        // All sound methods share this one AudioSource, so starting a clip cuts off any clip still
        // playing.
        AudioSource audio = GetComponent<AudioSource>();
        audio.clip = snowman;
        audio.Play();
    }

        public void newrecsound (){
        AudioSource audio = GetComponent<AudioSource>();
        audio.clip = newrecordsound;
        audio.Play();
    }

    void Start(){
       InvokeRepeating("decreaseTimeRemaining",1,1);

        // GetInt returns 0 when no high score has been saved yet.
        worldrecord = PlayerPrefs.GetInt("highscore");

        var snowrecord2 = GameObject.Find("SnowRecord");
        txt2 = snowrecord2.GetComponent<Text>();
        txt2.text = worldrecord.ToString();

        restart.SetActive(false);

    }


    void decreaseTimeRemaining()
    {
        // Counts down in whole steps from 200, so it lands exactly on 0, which Update tests for.
        // For example, 125 gives minutes 2, seconds 5 and "2:05".
        timeRemaining--;

        //store minutes and seconds
        int minutes = Mathf.FloorToInt(timeRemaining / 60);
        int seconds = Mathf.FloorToInt(timeRemaining - minutes * 60);

        //format output with leading 0
        niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
    }


    public void addpoints (){
        snowcounttotal = snowcounttotal + 1;
        var snowtxt = GameObject.Find("SnowmanCount");
        txt3 = snowtxt.GetComponent<Text>();
        txt3.text = snowcounttotal.ToString();
        messangertxt = "Snowman Collected";
        sendtomessenger();
    }

    public void sendtomessenger() {
        var mess = GameObject.Find("Messenger");
        txt = mess.GetComponent<Text>();
        txt.text = messangertxt;
        // Stopping the earlier ShowMessage restarts the three-second window, so an older coroutine
        // cannot hide the new message early.
        StopAllCoroutines();
        StartCoroutine(ShowMessage());
    }

    public void playsound (){
        AudioSource audio = GetComponent<AudioSource>();
        audio.clip = driverswitch;
        audio.Play();
    }

    IEnumerator ShowMessage()
    {
	    var mess = GameObject.Find("Messenger");
        Text messengerText = mess.GetComponent<Text>(); 
        messengerText.enabled = true;
        yield return new WaitForSeconds(3.0f);
        messengerText.enabled = false;
    }

    public void gameover ()
    {
        Text timerText = timer.GetComponent<Text>();
        timerText.text = "0";

        restart.SetActive(true);

        // Only a strictly higher count is saved; matching the record changes nothing.
        if (snowcounttotal > worldrecord)
        {
            PlayerPrefs.SetInt("highscore", snowcounttotal);

          var snowrecord2 = GameObject.Find("SnowRecord");
            Text recordText = snowrecord2.GetComponent<Text>();
            recordText.text = snowcounttotal.ToString();

            newrecsound();
            messangertxt = "NEW WORLD RECORD!";
            sendtomessenger();

        }
    }
        void Update (){

        if (timeRemaining > 0)
        {
            Text timerText = timer.GetComponent<Text>();
            timerText.text = niceTime;
        }
        if ((timeRemaining == 0) && (!timeIsUp))
        {
            gameover();
            timeIsUp = true;
        }
   }

}
