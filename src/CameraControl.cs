using UnityEngine;

public class CameraControl : MonoBehaviour {
	public Transform Camera;
	public Transform Player;
	Vector3 velocity = Vector3.zero; //Internal Gives Calculations

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Follows the Camera anchor in physics steps so it moves in step with the rigidbody plane.
	/// </summary>
	void FixedUpdate() {
		Vector3 CameraTarget = Camera.TransformPoint(new Vector3(0,2.0f,0));
		// 0.1 second smooth time; velocity must persist between calls.
		transform.position = Vector3.SmoothDamp (transform.position, CameraTarget, ref velocity, 0.1f);
		transform.LookAt (Player);
	}
}
