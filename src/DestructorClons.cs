using UnityEngine;

public class DestructorClons : MonoBehaviour {
    public GameObject parent;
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
            // Removes the assigned parent, which must be set, when the Player enters.
            Destroy(parent);
        }
    }
}
