using UnityEngine;

/// <summary>
/// Moves the character up and down: a tap jumps from the ground, gravity brings it back to the
/// height it started at. MoverForward moves it forward only on the ground, so in the air it keeps
/// the forward speed it had when it left the ground. It moves in its parent's space: a character
/// that rides with the camera keeps the camera's speed too.
/// </summary>
public class CharacterMotor : MonoBehaviour {
	public static bool isFlying;
	public static bool isGrounded;
	public static bool isGameOver;
	public float jumpSpeed = 15;
	public float gravity = 30;
	float groundHeight;
	float lastX;
	Vector3 velocity;

	void Start () {
		isFlying = false;
		isGrounded = true;
		groundHeight = transform.localPosition.y;
		lastX = transform.localPosition.x;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0) && isGrounded && !isFlying && !isGameOver)
		{
			isGrounded = false;
			velocity.y = jumpSpeed;
		}
	}

	void FixedUpdate () {
		Vector3 pos = transform.localPosition;
		if(isFlying)
		{
			// MoverForward carries it to the flying target; it falls from there when the flight ends.
			isGrounded = false;
			velocity.y = 0;
		}
		else if(!isGrounded)
		{
			pos.x += velocity.x * Time.deltaTime;
			pos.y += velocity.y * Time.deltaTime;
			velocity.y -= gravity * Time.deltaTime;
			if(pos.y <= groundHeight)
			{
				pos.y = groundHeight;
				isGrounded = true;
			}
			transform.localPosition = pos;
		}
		if(isGrounded || isFlying)
		{
			velocity.x = (pos.x - lastX) / Time.deltaTime;
		}
		lastX = pos.x;
	}
}
