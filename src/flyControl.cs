/*
 * Flies a CharacterController forward at baseSpeed units per second and steers it with the
 * joystick, where vertical input can only turn upward. Steering is applied only when the new
 * heading's pitch stays outside 70–90 and 270–290 degrees, so the flight never turns almost
 * straight down or up. Touching or leaving objects tagged Grass or Street updates CombatScript's
 * grounded flag and animator, and landing ends flying.
 */
using UnityEngine;

public class flyControl : MonoBehaviour {

	CharacterController controller;

	public bool IsFlying;
	float baseSpeed = 5.0f;
	float rotSpeedX = 3.0f;
	float rotSpeedY = 1.5f;

	void Start () {
		controller = GetComponent<CharacterController>();
	}
	
	void Update () {
		Vector3 moveVector = transform.forward * baseSpeed;
		float vertical = CnControls.CnInputManager.GetAxis("VerticalJoystick");
		print ("V Value=="+vertical);
		if(vertical < 0.0f)
			vertical = 0.0f;

		Vector3 rotVector = new Vector3(CnControls.CnInputManager.GetAxis("HorizontalJoystick"), vertical);
		// Turn offsets scale with deltaTime. For example, full right stick at 0.02 s adds 0.06 ×
		// right to a forward vector of length 5, which is about 0.7 degrees of yaw that frame.
		Vector3 xTurn = rotVector.x * transform.right * rotSpeedX * Time.deltaTime;
		Vector3 yTurn = rotVector.y * transform.up * rotSpeedY * Time.deltaTime;
		Vector3 rotV = xTurn + yTurn;

		float xRot = (Quaternion.LookRotation(moveVector + rotV).eulerAngles).x;
		if(	(xRot<90f && xRot>70f) || (xRot>270f && xRot<290f))
		{
		}
		else
		{
			moveVector += rotV;
			transform.rotation = Quaternion.LookRotation(moveVector);
		}
		controller.Move(moveVector * Time.deltaTime);
		print("moveVector");
	}
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag == "Grass" || coll.gameObject.tag == "Street")
		{
			CombatScript.Instance.anim.SetBool ("Falling", false);
			CombatScript.Instance.anim.SetBool ("Flying", false);
			CombatScript.Instance.isgrounded = true;
			if (IsFlying) 
			{
				IsFlying = false;
				CombatScript.Instance.PlayerOnGrouneded ();
			}
			Debug.Log ("isgrounded true");
		}

	}
	//CharacterController.Move tells of what it hits here, not in OnCollisionEnter: a landing while flying
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(IsFlying && (hit.gameObject.tag == "Grass" || hit.gameObject.tag == "Street"))
		{
			CombatScript.Instance.anim.SetBool ("Flying", false);
			CombatScript.Instance.isgrounded = true;
			IsFlying = false;
			CombatScript.Instance.PlayerOnGrouneded ();
		}
	}
	void OnCollisionExit(Collision collExit)
	{
		if(collExit.gameObject.tag == "Grass" ||collExit.gameObject.tag == "Street")
		{
			CombatScript.Instance.isgrounded = false;
			Debug.Log ("isgrounded false");

		}

	}
}
