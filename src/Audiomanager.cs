/*
 * Stores a sound on/off setting in PlayerPrefs key "Sound" and in the static isSound flag that
 * other scripts check. The setting shows on this object's sprite: sprits[0] for on, sprits[1] for
 * off. Each mouse release flips the setting.
 */
using UnityEngine;

public class Audiomanager : MonoBehaviour {
    public Sprite[] sprits;
    public static bool isSound = true;
    SpriteRenderer myrendrer;
    AudioClip hitSnd;
    AudioSource playerAudio;
   

    void Start ()
    {
        myrendrer = this.gameObject.GetComponent<SpriteRenderer>();
        // A missing key defaults to 1, so sound starts on; any other value means off.
        int i = PlayerPrefs.GetInt("Sound",1);
        if ( i==1)
        {
            isSound = true;
            myrendrer.sprite = sprits[0];
        }
        else
        {
            isSound = false;
            myrendrer.sprite = sprits[1];
        }
       
    }
	
    void Update ()
    {
	}
    void OnMouseDown()
    {
        Debug.Log("OnMouseDown");
        myrendrer.sprite = sprits[0];
    }
    void OnMouseUp()
    {
        int i = PlayerPrefs.GetInt("Sound", 1);
        if (i == 1)
        {
            PlayerPrefs.SetInt("Sound",2);
            isSound = false;
            myrendrer.sprite = sprits[1];
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            isSound = true;
            myrendrer.sprite = sprits[0];
        }
        Debug.Log("OnMouseUp");
        // The click plays only after the toggle, so it is heard when switching sound on but not
        // when switching it off.
        playerAudio = gameObject.AddComponent<AudioSource>();
        hitSnd = (AudioClip)Resources.Load("Sounds/SFX/Menu_Button", typeof(AudioClip));
        if(isSound)
        playerAudio.PlayOneShot(hitSnd);
    }
}
