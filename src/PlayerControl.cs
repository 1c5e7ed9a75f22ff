/*
 * Flies a rigidbody plane in each physics step. It reads the input axes, splits velocity into
 * local right, up and forward speeds, then applies steering torque, lift, thrust, quadratic drag
 * and a torque that turns the nose toward the direction of travel. A collision sets isAlive to 0,
 * which cancels steering and thrust, and fires an explosion burst. After 100 near-still steps it
 * reloads the "Main" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerControl : MonoBehaviour {
	public float thrust = 10f;
	public float spinSpeed = .5f;

	//characteristic 
	Rigidbody rb;
	GameObject Thruster;
	ParticleSystem ps;
	ParticleSystem ps2;
	/// <summary>
	/// Holds 1 or 0 and multiplies the steering torque and engine force, so after a crash input has
	/// no effect.
	/// </summary>
	int isAlive = 1;
	float lift;
	public Text debugText;

	//Debug

	int wait =0;
	// Use this for initialization
	void Start () {
		Thruster = GameObject.Find ("Thruster");
		rb = GetComponent<Rigidbody> ();
		ps = GetComponent<ParticleSystem> ();
		ps2 = Thruster.GetComponent<ParticleSystem>();



		rb.AddRelativeForce(Vector3.forward*1000);
		debugText.text = string.Empty; //empty
	}

	void FixedUpdate(){ //Steering

		//Basic Control Controller
		float Horizontal = Input.GetAxis ("Horizontal");
		float Vertical = Input.GetAxis("Vertical");
		float Rotate = Input.GetAxis ("Rotate");
		float Jump = Input.GetAxis ("Jump");

		//Calculate All Vector of the Plane
		float Rightspeed = Vector3.Dot(transform.right.normalized, rb.velocity);
		float Upspeed = Vector3.Dot(transform.up.normalized, rb.velocity);
		float AirSpeed = Vector3.Dot (transform.forward.normalized, rb.velocity);

		Vector3 SteeringVector = new Vector3 (Vertical, Horizontal, Rotate);
		rb.AddRelativeTorque (SteeringVector * spinSpeed * isAlive);

		//Calculate Lift
		if (AirSpeed < 5) {
			lift = 0;
		} else if (AirSpeed < 20) {
			lift = AirSpeed / 2;
		} else {
			lift = 10f;
		}

		//Move Plane
		Vector3 Planemovement = new Vector3 (0, lift, Jump * thrust);
		rb.AddRelativeForce(Planemovement*isAlive);
		if (isAlive != 0 && Jump != 0f) {
			ps2.Emit (10);
		}

		//Stabilizing Plane
		if (Horizontal == 0.0f && Vertical == 0.0f && Rotate == 0.0f && isAlive ==1) {
			rb.angularVelocity *= 0.9f;
		}
		//Drag And Stabling
		drag(Rightspeed, 0.25f, 1);
		drag(Upspeed, 0.9f,2);
		drag(AirSpeed, 0.001f,3);
		// Atan of sideways over forward speed gives the slip angle, and 0.0001 prevents division
		// by zero at rest.
		float StablizingRight = Mathf.Atan (Rightspeed / (AirSpeed + 0.0001f));
		float StablizingUp = Mathf.Atan (Upspeed / (AirSpeed + 0.0001f));
		Vector3 StablizingVector = new Vector3 (-StablizingUp, StablizingRight, 0);
		rb.AddRelativeTorque (StablizingVector);

		//Check if you crashes
		//if Crashed restart scene
		debugText.text = "airspeed" + AirSpeed + "\nLift" + lift + "\nwait:"+wait +" "+ rb.velocity.magnitude +"\n"+StablizingRight+StablizingUp;
		if (isAlive == 0) {
			if (rb.velocity.magnitude <= 0.01f){
				if (wait >= 100) {
					SceneManager.LoadScene ("Main");
				}else{
					wait += 1;
				}
			}
		}
	}

	void OnCollisionEnter(Collision collision){ //CRASSHED
		if (isAlive == 1) {
			explode ();
			isAlive = 0;
		}
	}

	void explode(){ //pew pew
		ps.startSpeed = 20;
		ps.Emit (50);
		ps.startSpeed = 2;
		ParticleSystem.EmissionModule em = ps.emission;
		em.enabled = true;
	}

	void drag(float speed,float drag,int direction){ //drag
		Vector3 DragVector = Vector3.zero;
		if (speed <= 0) {
			// Squaring keeps the sign, so -3 becomes -9 and the force always opposes motion.
			speed *= -speed;
		} else {
			speed *= speed;
		}
		// Directions 1, 2 and 3 select local x, y and z. Any other value adds no force.
		switch (direction) {
		case 1:
			DragVector = new Vector3 (speed * drag, 0, 0);
			break;
		case 2:
			DragVector = new Vector3 (0, speed * drag, 0);
			break;
		case 3:
			DragVector = new Vector3 (0, 0, speed * drag);
			break;
		}
		rb.AddRelativeForce (-DragVector);
	}

}
