using UnityEngine;

/// <summary>
/// Waits for the tap that starts the run; GameModel counts meters from then on.
/// </summary>
public class StartGame : MonoBehaviour {
	public static bool isStart;

	void Start () {
		isStart = false;
	}

	void OnMouseUp () {
		isStart = true;
		gameObject.SetActive(false);
	}
}
