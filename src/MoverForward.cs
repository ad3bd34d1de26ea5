/*
 * Drives the player's body after a leading target. On the ground it slides toward the target and
 * loops the run sound. In the air it plays the jump animation and sound once. While flying it
 * rises to targetFlying, then switches to the flying animation and a looped second sound.
 */
using UnityEngine;

public class MoverForward : MonoBehaviour {

	public GameObject target;
	public GameObject targetFlying;
	public float speed;
	public bool localFly;
	Vector3 mypos;
	bool ischange;
	bool isFly;
	Animator anim;
	public GameObject hat;
	public AudioClip jump;
	public AudioClip run;
	public AudioClip counterSnd;
	public AudioClip WindSnd;
	AudioSource playerAudio;
	AudioSource playerAudio1;
	// Use this for initialization
	void Start () {
		playerAudio1 = gameObject.AddComponent<AudioSource>();
		mypos = target.transform.position;
		playerAudio= GetComponent<AudioSource>();
	}
	
	void FixedUpdate () {
		
		
		
		// Pinning the target to this object's height keeps MoveTowards from pulling the body up or
		// down.
		mypos = target.transform.position;
		mypos.y= this.transform.position.y;
		target.transform.position=mypos;
		if(!Audiomanager.isSound)
		{
			playerAudio.Stop();
		}
		
		if(CharacterMotor.isGrounded && !CharacterMotor.isFlying)
		{
			// ischange is set only in the airborne branch, after anim is fetched, so anim is never
			// used here unassigned.
			if(ischange)
			{
				anim.SetBool("jump",false);
				ischange=false;
				playerAudio.loop=true;
				playerAudio.clip=run;
				if(Audiomanager.isSound)
				playerAudio.Play();
				playerAudio1.Stop();
			}
			
			this.transform.position=Vector3.MoveTowards(this.transform.position,target.transform.position,Time.deltaTime*speed);
		}
		else if(!isFly)
		{
			anim = this.GetComponent<Animator>();
			anim.SetBool("jump",true);
			if(Audiomanager.isSound && !ischange)
			playerAudio.PlayOneShot(jump);
			ischange=true;
			
			playerAudio.loop=false;
		
		playerAudio1.Stop();
		}
	if(CharacterMotor.isFlying)
		{
			if(Vector3.Distance(this.transform.position,targetFlying.transform.position) >0)
			{
			// Moves at a fixed 10 units per second regardless of speed.
			this.transform.position=Vector3.MoveTowards(this.transform.position,targetFlying.transform.position,Time.deltaTime*10);
		}
			
		else if(!isFly)
		{
			anim = this.GetComponent<Animator>();
			anim.SetBool("flying",true);
			isFly=true;
			
			playerAudio.Stop();
				playerAudio1.loop=true;
				playerAudio1.clip=counterSnd;
				if(Audiomanager.isSound)
				playerAudio1.Play();
		}
		}
		else if(isFly)
		{
			anim = this.GetComponent<Animator>();
			anim.SetBool("flying",false);
			isFly=false;
		}
	}
}
