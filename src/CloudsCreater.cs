/*
 * Spawns the next segment once: when an object named "Player" enters this trigger, roads[0] is
 * cloned at pos and named "mountainClone".
 */
using UnityEngine;

public class CloudsCreater : MonoBehaviour {
    public GameObject parent;
    public GameObject[] roads;
    public Transform pos;
	
	// Use this for initialization
	void Start ()
    {
        gameObject.tag = "new";
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "new" && other.name == "Player")
        {
            GameObject clone = Instantiate(roads[0], pos.position, Quaternion.identity) as GameObject;
            // Retagging to "done" stops later entries from spawning again.
            gameObject.tag = "done";
            clone.name = "mountainClone";
        }
    }
}
