/*
 * On contact with the object named "Player", the coin plays a sound, increments GameModel.coins,
 * hides its sprite and is destroyed a second later.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    GameObject target;
    AudioClip hitSnd;
    AudioSource playerAudio;

    // Use this for initialization
    void Start()
    {
        
        target = GameObject.Find("Player");
    }
    void FixedUpdate() 
  {
        // While either flag is set, the coin moves toward the player found in Start, at up to 16
        // units per second.
        if (GameModel.isMagnet|| CharacterMotor.isFlying) {
            try {
                transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 16);
           
            }
            catch (System.Exception ex) {
                Debug.Log(ex.Message);
            }
    }
    
       
        
       
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Player")
        {
            playerAudio = gameObject.AddComponent<AudioSource>();
            hitSnd = (AudioClip)Resources.Load("Sounds/SFX/Candy Touch", typeof(AudioClip));
            if (Audiomanager.isSound)
                playerAudio.PlayOneShot(hitSnd);
            GameModel.coins++;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // Hiding now and destroying after one second lets the sound play out.
            Destroy(gameObject, 1f);
        }
    }
}
