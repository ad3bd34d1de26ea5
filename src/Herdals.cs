/*
 * Hurdle: a player touching it while not flying plays a hit sound, calls the wrapper's loadAd,
 * sets game over and replaces the player with a short-lived effect.
 */
using UnityEngine;

public class Herdals : MonoBehaviour {
	public GameObject destoryEffct;
	public AudioClip hitSnd;
	AudioSource playerAudio;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.name == "Player")
		{
			// Flying players pass through hurdles untouched.
			if(!CharacterMotor.isFlying)
			{
				playerAudio = gameObject.AddComponent<AudioSource>();
				StartApp.StartAppWrapper.loadAd();
				hitSnd =(AudioClip) Resources.Load("Sounds/SFX/Hit Hurdle", typeof(AudioClip));
				if(Audiomanager.isSound)
				playerAudio.PlayOneShot(hitSnd);
			CharacterMotor.isGameOver =true;
			Destroy(Instantiate(destoryEffct,other.transform.position,Quaternion.identity),1.1f);
			Destroy(other.gameObject);
				
			}
		}
	}
}
