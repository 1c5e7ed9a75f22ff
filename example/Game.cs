// The example: plays Unity's part for scene Main.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game {
	public GameObject plane;
	public Transform camera;
	public Rigidbody rb;
	public ParticleSystem smoke, exhaust;
	public Text readout = new();

	public Game() {
		// Clearing the shared object list and the scene request lets each new Game, whether built
		// by Main after a reload or by a test, start with no objects or pending load left from the
		// one before.
		GameObject.all.Clear();
		SceneManager.asked = null;
		plane = new GameObject("Plane");
		plane.transform.position = new Vector3(0, 20, 0);
		rb = plane.AddComponent<Rigidbody>();
		smoke = plane.AddComponent<ParticleSystem>();
		plane.AddComponent<PlayerControl>().debugText = readout;
		exhaust = new GameObject("Thruster").AddComponent<ParticleSystem>();
		CameraControl follow = new GameObject("Camera").AddComponent<CameraControl>();
		follow.Camera = follow.Player = plane.transform;
		camera = follow.transform;
		// Start goes out only after every object exists, so each script's Start can reach the
		// others.
		foreach (GameObject g in GameObject.all)
			g.SendMessage("Start");
	}

	// One step; true when scene Main is asked for.
	public bool Step() {
		Transform t = plane.transform;
		// The height is read before the step, so the collision below fires only on the step that
		// reaches the ground, not on later steps that begin at zero.
		float height = t.position.Y;
		foreach (GameObject g in GameObject.all)
			g.SendMessage("FixedUpdate");
		Physics.Simulate(Time.fixedDeltaTime);
		// The physics step has no ground, so this clamps the plane at zero and stops it.
		if (t.position.Y <= 0) { // the ground
			t.position.Y = 0;
			rb.velocity = rb.angularVelocity = Vector3.zero;
			if (height > 0)
				plane.SendMessage("OnCollisionEnter", new Collision());
		}
		return SceneManager.asked == "Main";
	}

	static void Main(string[] args) {
		foreach (string arg in args)
			Input.axes[arg.Split('=')[0]] = float.Parse(arg.Split('=')[1]);
		Game game = new Game();
		// 1500 steps of 0.02 s make 30 simulated seconds, and every 50th step prints one line per
		// second.
		for (int step = 1; step <= 1500; step++) {
			if (game.Step()) {
				game = new Game();
				Console.WriteLine("scene Main loaded again");
			}
			if (step % 50 == 0)
				Console.WriteLine($"{step / 50}s plane {game.plane.transform.position:F1} camera {game.camera.position:F1} particles {game.smoke.particleCount} thruster {game.exhaust.particleCount} | {game.readout.text.Replace('\n', ' ')}");
		}
	}
}
