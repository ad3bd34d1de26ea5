/*
 * Gives a clickable sprite button press feedback: btnSprits[0] while held and btnSprits[1] after
 * release, when a selection sound also plays if Audiomanager.isSound is set.
 */
using UnityEngine;

public class ButtonsSrite : MonoBehaviour {
    public Sprite[] btnSprits;
    SpriteRenderer myrendrer;
    AudioClip hitSnd;
    AudioSource playerAudio;

    // Use this for initialization
    void Start () {
        // Both mouse handlers use this cached renderer, so Start has to run before any click.
        myrendrer = this.gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        Debug.Log("OnMouseDown");
        myrendrer.sprite = btnSprits[0];
    }
    void OnMouseUp()
    {
        Debug.Log("OnMouseUp");
        myrendrer.sprite = btnSprits[1];
        playerAudio = gameObject.AddComponent<AudioSource>();
        hitSnd = (AudioClip)Resources.Load("Sounds/SFX/Menu_Selection_Button", typeof(AudioClip));
        if(Audiomanager.isSound)
        playerAudio.PlayOneShot(hitSnd);
    }
}
