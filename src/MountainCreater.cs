using UnityEngine;

public class MountainCreater : MonoBehaviour {
	public GameObject parent;

	public GameObject[] roads;
	public Transform pos;
	
	// Use this for initialization
	void Start () {
		
		this.tag="new";
		
	}
	
	// Update is called once per frame
	void Update () {
			

	}
	void OnTriggerEnter (Collider other)
	{
		// The tag flips to done so each trigger spawns one segment; both tags must be defined in
		// Unity.
		if(this.tag =="new" && other.name=="Player")
		{
			GameObject clone = Instantiate(roads[Random.Range(0,2)],pos.position, Quaternion.identity) as GameObject;
			this.tag="done";
			clone.name="mountainClone";
		}
	}
}
