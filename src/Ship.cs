/*
 * Steers an AI ship along the current track's interpolated path on each physics step.
 */
using UnityEngine;
using Control3D;
using Assets.Scripts;

public class Ship : MonoBehaviour {

	private Rigidbody thisShipsRigidBody;
	
	private Transform thisShipsTransform;
	private PathGuidance guidanceSystem = new PathGuidance();



	// Use this for initialization
	void Start () {
		thisShipsRigidBody = GetComponent<Rigidbody>();
		thisShipsTransform = GetComponent<Transform>();
		// LoadLevelBridge.track must be built before this scene starts, or reading it here throws.
		guidanceSystem.pathPositions = LoadLevelBridge.track.InterpolatedPositions();
		guidanceSystem.pathTangents = LoadLevelBridge.track.InterpolatedTangents();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The tuning fields are copied on every step, so inspector changes take effect while
		// running. The returned force is then applied to the rigidbody as is.
		guidanceSystem.MaxForce = MaxForce;
		guidanceSystem.AccelerationSlope = AccelerationSlope;
		var newForceVector = guidanceSystem.Update(thisShipsRigidBody.position, thisShipsRigidBody.velocity, targetVelocityAlongPath, Time.fixedDeltaTime);
		thisShipsRigidBody.AddForce(newForceVector);
	}

    public float targetVelocityAlongPath = 0.5f;
    public float MaxForce = 100f;
    public float AccelerationSlope = 100f;
}
