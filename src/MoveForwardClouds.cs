/*
 * Moves this object toward target each physics step at speed units per second, stopping on
 * arrival.
 */
using UnityEngine;

public class MoveForwardClouds : MonoBehaviour {
	public GameObject target;
	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () 
	{
		this.transform.position=Vector3.MoveTowards(this.transform.position,target.transform.position,Time.deltaTime*speed);
	
	}
}
