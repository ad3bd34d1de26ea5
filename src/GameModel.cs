/*
 * Runs a play session. Start resets the shared statics, picks a music track and applies the sound
 * setting. Update shows coins and starts the meter once StartGame.isStart turns true. It ends the
 * game when the player leaves the screen's left edge, and opens the scoreboard after game over.
 */
using UnityEngine;
using System.Collections;

public class GameModel : MonoBehaviour {

	public static float gameSpeed;
	GameObject target;
	public GameObject destoryEffct;
	public static double coins;
	public TextMesh coinsval;
	public TextMesh metertext;
	public static double meter;
	public GUIStyle labelStyle;
	public static bool isMagnet {get; set;}
	bool isgameStart = false;
	public GameObject scoreBoard;
	bool isScoreBoard;
	public AudioClip[] backSnd;
	void Start()
	{
		
		// Integer Range excludes the max, so this is 0 or 1 and backSnd needs two clips.
		int sound = Random.Range(0,2);
		Debug.Log(sound);
		int isOn = PlayerPrefs.GetInt("Sound",1);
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
		
		isScoreBoard=false;
		target = GameObject.Find("Player");
		scoreBoard.SetActive(false);
		coins=0;
		meter=0;
		isMagnet=false;
		Time.timeScale=1;
		CharacterMotor.isGameOver=false;
		audio.clip=backSnd[sound];
		if(Audiomanager.isSound)
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if(!Audiomanager.isSound)
		{
			audio.Stop();
		}
		
		coinsval.text=coins.ToString();
		if(!isgameStart && StartGame.isStart)
		{
			isgameStart=true;
		// After a 1 second delay, meter grows every 0.2 seconds, about 5 per scaled second.
		InvokeRepeating("MeterIncr",1,0.2f);
		}
		if(CharacterMotor.isGameOver)
		{
			CancelInvoke();
			if(!isScoreBoard)
				
			{	
				StartCoroutine(ScoreBoard());
				
			}
			
			
		}
		if(target !=null)
		{
		// A screen x below zero means the player has scrolled past the camera's left edge.
		if(camera.WorldToScreenPoint(target.transform.position).x < 0)
		{
			CharacterMotor.isGameOver=true;
			Destroy(Instantiate(destoryEffct,target.transform.position,Quaternion.identity),1.1f);
			Destroy(target);
			
		}
		}
	if(StartGame.isStart){
		metertext.text=meter.ToString();
	}
	}
	void MeterIncr()
	{
		meter++;
	}
	
	void OnGUI()
	{
		
	}
	IEnumerator ScoreBoard()
	{
		yield return new WaitForSeconds(1);
		isScoreBoard=true;
		scoreBoard.SetActive(true);
		
	}
}
