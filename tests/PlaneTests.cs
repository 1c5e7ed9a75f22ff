/*
 * Drives the plane and camera through single steps of Game and checks speeds, particle counts, the
 * readout text and when a reload of scene Main is asked for. Since the class derives from Game,
 * each test starts from a freshly built scene on which Start has already been sent.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class PlaneTests : Game {
	/// <summary>
	/// The axes are cleared after the base constructor runs, so the clearing reaches Step but not
	/// Start.
	/// </summary>
	public PlaneTests() => Input.axes.Clear();

	[Fact]
	public void Launch() {
		Assert.Equal(new Vector3(0, 0, 20), rb.velocity);
		Assert.Equal("", readout.text);
	}

	[Fact]
	public void Fly() {
		Input.axes["Jump"] = Input.axes["Horizontal"] = 1;
		Step();
		Assert.True(rb.velocity.Z > 20 && rb.angularVelocity.Y > 0 && exhaust.particleCount == 10);
	}

	[Theory]
	[InlineData(4, 0)]
	[InlineData(10, 5)]
	[InlineData(20, 10)]
	public void ReadoutAndLift(float airspeed, float lift) {
		rb.velocity = new Vector3(0, 0, airspeed);
		Step();
		Assert.StartsWith($"airspeed{airspeed}\nLift{lift}\nwait:0 ", readout.text);
	}

	[Fact]
	public void Crash() {
		plane.SendMessage("OnCollisionEnter", new Collision());
		// A smoke count of 50 after two collision messages shows that a repeat adds no more smoke,
		// and the crashed plane gets no thrust or yaw despite the input.
		plane.SendMessage("OnCollisionEnter", new Collision());
		Input.axes["Jump"] = Input.axes["Horizontal"] = 1;
		Step();
		Assert.True(smoke.particleCount == 50 && smoke.startSpeed == 2 && smoke.emission.enabled);
		Assert.True(exhaust.particleCount == 0 && rb.angularVelocity.Y == 0 && rb.velocity.Y < 0 && rb.velocity.Z < 20);
	}

	[Fact]
	public void LandingCrashesAndRestarts() {
		for (int i = 0; i < 1500 && plane.transform.position.Y > 0; i++)
			Step();
		Assert.Equal(50, smoke.particleCount);
		// The reload is asked for on the 101st step after the landing step, and not before.
		for (int i = 0; i < 100; i++)
			Assert.False(Step());
		Assert.True(Step());
	}

	[Fact]
	public void Camera() {
		Step();
		float first = camera.position.Y;
		Step();
		Assert.True(camera.position.Y - first > first);
		Assert.Equal(1, Vector3.Dot(camera.forward, Vector3.Normalize(plane.transform.position - camera.position)), 3);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(-3)]
	public void DragAndSteadying(float speed) {
		rb.velocity = new Vector3(speed, 0, 0);
		rb.angularVelocity = Vector3.UnitX;
		Step();
		// One step keeps 90 to 99 percent of sideways speed and 0.9 of the roll rate, and the yaw
		// takes the sign of the sideways speed.
		Assert.InRange(rb.velocity.X / speed, 0.9f, 0.99f);
		Assert.Equal(0.9f, rb.angularVelocity.X, 3);
		Assert.True(rb.angularVelocity.Y * speed > 0);
	}
}
