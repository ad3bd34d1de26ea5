/*
 * Keeps menu clouds cycling: when an object named "Clouds" enters, a new "Clouds" clone of
 * roads[0] appears at pos and the old one is destroyed 0.3 seconds later.
 */
using UnityEngine;

public class CreateMenuClouds : MonoBehaviour {
    public GameObject parent;
    public GameObject[] roads;
    public Transform pos;

    // Use this for initialization
    void Start()
    {
        gameObject.tag = "new";
        // Resets the time scale to normal so the menu runs.
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter   "+ other.name);
        if (other.name == "Clouds")
        {
            GameObject clone = Instantiate(roads[0], pos.position, Quaternion.identity) as GameObject;
            gameObject.tag = "done";
            clone.name = "Clouds";
            Destroy(other.gameObject, 0.3f);
        }
    }
}
