/*
 * Magnet pickup: touching the player hides it and sets GameModel.isMagnet; SetFlying clears the
 * flag about 20 scaled seconds later and destroys the pickup.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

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
			hitSnd =(AudioClip) Resources.Load("Sounds/SFX/Magnet Icon Touch", typeof(AudioClip));
			if(Audiomanager.isSound)
			playerAudio.PlayOneShot(hitSnd);
			GameModel.isMagnet=true;
			this.renderer.enabled=false;
			// CancelInvoke in SetFlying stops the 1 second repeat after its first call.
			InvokeRepeating("SetFlying",20,1);
			
		}
	}
	
	
	void SetFlying()
	{
		GameModel.isMagnet=false;
		CancelInvoke();
		Destroy(gameObject);
		
	}
}
