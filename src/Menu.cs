/*
 * Menu button: reads the sound setting to start or stop menu music and shows a pressed sprite on
 * mouse down. On release, an object named more opens an external page; any other button plays a
 * click and loads PlayScene.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Sprite[] btnSprits;
	SpriteRenderer myrendrer;
	public AudioClip hitSnd;
	AudioSource playerAudio;
	public AudioClip backSnd;
	// Use this for initialization
	void Start () 
	{
		audio.clip=backSnd;
	// A missing key defaults to 1, so sound is on until turned off.
	int	isOn=	PlayerPrefs.GetInt("Sound",1);
		if (isOn==1)
		{
			
			Audiomanager.isSound=true;
			audio.Play();
		}
		else
		{
			Audiomanager.isSound=false;
			audio.Stop();
		}
		myrendrer =this.gameObject.GetComponent <SpriteRenderer>();
		LeaderBordTest.InitializeLeaderBoard();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps the music in step with Audiomanager.isSound when it is toggled elsewhere.
		if(!Audiomanager.isSound)
		{
			
			audio.Stop();
		}
		else if(!audio.isPlaying)
		{
			audio.Play();
		}
	}
	void OnMouseDown() {
		Debug.Log ("OnMouseDown");
		
		myrendrer.sprite = btnSprits[0];
		
	}
	void OnMouseUp()
	{
		if(name.Equals("more"))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
		else
		{
		playerAudio = gameObject.AddComponent<AudioSource>();
		hitSnd =(AudioClip) Resources.Load("Sounds/SFX/Menu_Selection_Button", typeof(AudioClip));
		if(Audiomanager.isSound)
		playerAudio.PlayOneShot(hitSnd);
		Debug.Log ("OnMouseUp");
		myrendrer.sprite = btnSprits[1];
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		Application.LoadLevel("PlayScene");
		}
	}
}
