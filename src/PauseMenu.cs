/*
 * Pause and pause-menu buttons: each release plays a click if sound is on. The button then acts by
 * the object's name to pause, resume, restart or return to the Menu scene. The pause button hides
 * once the game is over.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	public GameObject pauseMenu;
	public GameObject pausebtn;
	public Animator anim;
	AudioClip hitSnd;
	AudioSource playerAudio;
	// Use this for initialization
	void Start () {
		
		anim=pauseMenu.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(CharacterMotor.isGameOver)
		{
			pausebtn.SetActive(false);
		}
	}
	void OnMouseUp()
	{
		
		// Reuses one AudioSource across clicks.
		if(playerAudio==null)
		playerAudio = gameObject.AddComponent<AudioSource>();
		hitSnd =(AudioClip) Resources.Load("Sounds/SFX/Menu_Button", typeof(AudioClip));
		if(Audiomanager.isSound)
			playerAudio.PlayOneShot(hitSnd);
		switch(name)
		{	case "Pause": 
			Time.timeScale=0;
			pauseMenu.SetActive(true);
			break;
		case "giveup":
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator ();
			Application.LoadLevel("Menu");
			// timeScale is global and outlives scene loads, so it is reset here.
			Time.timeScale=1;
			pauseMenu.SetActive(false);
			break;
		case "Resume":
			Time.timeScale=1;
			pauseMenu.SetActive(false);
			break;
		case "Restart":
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator ();
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "Title":
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator ();
			Application.LoadLevel("Menu");
			pauseMenu.SetActive(false);
			break;
		}
	}
	void  OnAnimationComelete()
	{
		pausebtn.SetActive(true);
	}
}
