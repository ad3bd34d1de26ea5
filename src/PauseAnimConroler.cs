using UnityEngine;

public class PauseAnimConroler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Deactivates this object, hiding it until something reactivates it.
	/// </summary>
	void AnimationComelete()
	{
		gameObject.SetActive(false);
	}
}
