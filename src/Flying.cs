/*
 * Flying power-up: touching the player hides it, enables flying and doubles time scale; SetFlying
 * later restores both and destroys the pickup.
 */
using UnityEngine;

public class Flying : MonoBehaviour {
	public AudioClip hitSnd;
	AudioSource playerAudio;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.name == "Player")
		{
			playerAudio = gameObject.AddComponent<AudioSource>();
			hitSnd =(AudioClip) Resources.Load("Sounds/SFX/Fly Icon2", typeof(AudioClip));
			if(Audiomanager.isSound)
			playerAudio.PlayOneShot(hitSnd);
			
			CharacterMotor.isFlying = true;
			Time.timeScale = 2;
			this.renderer.enabled=false;
			// The delay uses scaled time, so at timeScale 2 twenty seconds pass in about ten real
			// ones.
			InvokeRepeating("SetFlying",20,1);
			
		}
	}
	
	
	void SetFlying()
	{
		CharacterMotor.isFlying=false;
		Time.timeScale=1;
		CancelInvoke();
		Destroy(gameObject,1);
		
	}
}
