using UnityEngine;


public class FlyPlayerScript : MonoBehaviour {
	private float thrust = 20.0f;
	private float torqueThrust = 0.5f;
	
	Rigidbody rigidBody;
	
	void Start () {
		this.rigidBody = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
		if (Input.GetKey("w")) {
			directionForceShouldBeApplied = transform.rotation * Vector3.forward;
			directionForceShouldBeApplied.Normalize();
			// Force is scaled by fixedDeltaTime, so with a thrust of 20 and a 0.02 s step each
			// push is 0.4.
			force = directionForceShouldBeApplied * thrust * Time.fixedDeltaTime;
			rigidBody.AddForce(force); // To move forward
		}
		if (Input.GetKey("s")) {
			directionForceShouldBeApplied = transform.rotation * Vector3.back;
			directionForceShouldBeApplied.Normalize();
			force = directionForceShouldBeApplied * thrust * Time.fixedDeltaTime;
			rigidBody.AddForce(force); // To move backward
		}
		if (Input.GetKey("d")) {
			// Torque is applied about world up, not about the ship's local up axis.
			rigidBody.AddTorque(Vector3.up * torqueThrust * Time.fixedDeltaTime);
		}
		if (Input.GetKey("a")) {
			rigidBody.AddTorque(Vector3.down * torqueThrust * Time.fixedDeltaTime);
		}
		if (Input.GetKey("i")) {
			// Lift uses world up and down, whatever the ship is facing.
			force = Vector3.up * thrust * Time.fixedDeltaTime;
			rigidBody.AddForce(force);
		}
		if (Input.GetKey("k")) {
			force = Vector3.down * thrust * Time.fixedDeltaTime;
			rigidBody.AddForce(force);
		}
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel (0);
		}	
	}

	private Vector3 directionForceShouldBeApplied;
	private Vector3 force;
}
