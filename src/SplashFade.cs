/*
 * Runs a timed splash: the image fades in, then after 2.5 seconds a clip plays while it fades out,
 * and the named scene loads 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashFade : MonoBehaviour
{
	public Image splashscreen;
	public string scene;
	public AudioClip birdsquawk;
	public GameObject SettingsM;
	public GameObject AboutM;
	public GameObject Controls;
	// Use this for initialization
	IEnumerator Start()
	{
		// Zeroing alpha first makes the fade-in start from invisible.
		splashscreen.canvasRenderer.SetAlpha (0.0f);
		fadein ();
		yield return new WaitForSeconds (2.5f);
		var audio = gameObject.GetComponent<AudioSource>();
		audio.clip = birdsquawk;
		audio.Play ();
		fadeout ();
		// Equals the fade-out length, so the scene loads once the image is transparent.
		yield return new WaitForSeconds (2.5f);
		SceneManager.LoadScene (scene);
	}

	void fadein()
	{
		splashscreen.CrossFadeAlpha (1.0f, 1.5f, false);
	}

	void fadeout()
	{
		splashscreen.CrossFadeAlpha (0.0f, 2.5f, false);
	}
}
