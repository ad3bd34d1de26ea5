/*
 * Shows which power is active and counts down from 20 once per second. Magnet takes precedence
 * over flying. When neither is on, the icon hides and the count resets.
 */
using UnityEngine;

public class ShowPowerTime : MonoBehaviour {

	public Sprite[] btnSprits;
	SpriteRenderer myrendrer;
	public TextMesh timer;

	bool isPower;
	int timeOfpower;
	// Use this for initialization
	void Start () {
		timeOfpower=20;
		myrendrer =this.gameObject.GetComponent <SpriteRenderer>();
		timer.text=string.Empty;
		myrendrer.enabled =false;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameModel.isMagnet)
		{
			myrendrer.enabled =true;
			myrendrer.sprite = btnSprits[0];
			// isPower keeps a second repeat from starting each frame; CancelInvoke below stops it.
			if(!isPower)
			{
				InvokeRepeating("SetFlying",1,1);
			}
			isPower =true;
			timer.text=timeOfpower.ToString();
		}
		else if(CharacterMotor.isFlying)
		{
			myrendrer.enabled =true;
			myrendrer.sprite = btnSprits[1];
			if(!isPower)
			{
				InvokeRepeating("SetFlying",1,1);
			}
			timer.text=timeOfpower.ToString();
			isPower = true;
		}
		else 
		{
			timer.text=string.Empty;
			myrendrer.enabled =false;
			isPower=false;
			CancelInvoke();
			timeOfpower=20;
		}
	}
	
	void SetFlying()
	{
		timeOfpower--;
	}
}
