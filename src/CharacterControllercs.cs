using UnityEngine;

/// <summary>
/// Moves the player through its CharacterController: Horizontal turns the ogre, Vertical or both
/// mouse buttons walk it, Jump jumps from the ground and Run sprints while energy lasts.
/// </summary>
public class CharacterControllercs : MonoBehaviour {
	private CharacterController controller;
	private PlayerHealth playerHealth;
	private float walkSpeed = 6f;
	private float runSpeed = 12f;
	private float turnSpeed = 120f;
	private float jumpSpeed = 8f;
	private float gravity = 20f;
	private float verticalSpeed;
	
	void Start () {
		controller = GetComponent<CharacterController>();
		playerHealth = GetComponent<PlayerHealth>();
	}
	
	void Update () {
		transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
		float forward = Input.GetAxis("Vertical");
		if(Input.GetMouseButton(0) && Input.GetMouseButton(1)){
			forward = 1;
		}
		float speed = walkSpeed;
		// Sprinting is faster only while PlayerHealth still has energy to charge for it.
		if(Input.GetButton("Run") && playerHealth.curEnergy > 0){
			speed = runSpeed;
		}
		if(controller.isGrounded){
			verticalSpeed = 0;
			if(Input.GetButtonDown("Jump")){
				verticalSpeed = jumpSpeed;
			}
		}
		verticalSpeed -= gravity * Time.deltaTime;
		controller.Move(transform.forward * (forward * speed * Time.deltaTime) + Vector3.up * (verticalSpeed * Time.deltaTime));
	}
}
