// A plain stand-in for the Unity engine, which can't run here.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
namespace UnityEngine {
	public static class Vector3Extensions {
		extension(Vector3 v) {
			public float magnitude => v.Length();
			public Vector3 normalized => Vector3.Normalize(v);
			public static Vector3 zero => Vector3.Zero;
			public static Vector3 forward => Vector3.UnitZ;
			// Unlike Unity, this does not clamp smoothTime to a small minimum, has no maximum
			// speed or overshoot check, takes its step from fixedDeltaTime and fades with an exact
			// exponential.
			public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime) {
				float omega = 2 / smoothTime, dt = Time.fixedDeltaTime, fade = MathF.Exp(-omega * dt);
				Vector3 change = current - target, temp = (velocity + omega * change) * dt;
				velocity = (velocity - omega * temp) * fade;
				return target + (change + temp) * fade;
			}
		}
	}
	public static class Mathf {
		public static float Atan(float f) => MathF.Atan(f);
	}
	public static class Time {
		public static float fixedDeltaTime = 0.02f;
	}
	public static class Input {
		public static Dictionary<string, float> axes = new();
		/// <summary>
		/// An axis with no entry gives 0, unlike Unity, which throws for an axis that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class MonoBehaviour : Component { }
	public class GameObject {
		public static List<GameObject> all = new();
		public string name;
		public Transform transform = new();
		List<Component> components = new();
		public GameObject(string name) { this.name = name; all.Add(this); }
		public static GameObject Find(string name) => all.Find(g => g.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public void SendMessage(string name, params object[] args) {
			foreach (Component c in components)
				c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
		}
	}
	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;
		public Vector3 right => Vector3.Transform(Vector3.UnitX, rotation);
		public Vector3 up => Vector3.Transform(Vector3.UnitY, rotation);
		public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
		public Vector3 TransformPoint(Vector3 point) => position + Vector3.Transform(point, rotation);
		public void LookAt(Transform target) => rotation = Quaternion.CreateFromRotationMatrix(Matrix4x4.CreateWorld(default, position - target.position, Vector3.UnitY));
	}
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public void AddRelativeForce(Vector3 force) => velocity += Vector3.Transform(force, transform.rotation) * Time.fixedDeltaTime;
		public void AddRelativeTorque(Vector3 torque) => angularVelocity += Vector3.Transform(torque, transform.rotation) * Time.fixedDeltaTime;
	}
	public class Collision { }
	public class ParticleSystem : Component {
		public float startSpeed;
		public int particleCount;
		public EmissionModule emission = new();
		public void Emit(int count) => particleCount += count;
		public class EmissionModule { public bool enabled; }
	}
	public static class Physics {
		public static void Simulate(float step) {
			foreach (GameObject g in GameObject.all)
				if (g.GetComponent<Rigidbody>() is { } rb) {
					Transform t = g.transform;
					rb.velocity.Y -= 9.81f * step;
					t.position += rb.velocity * step;
					t.rotation = Quaternion.Normalize(t.rotation + new Quaternion(rb.angularVelocity * step / 2, 0) * t.rotation);
				}
		}
	}
}
namespace UnityEngine.UI {
	public class Text { public string text; }
}
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string asked;
		public static void LoadScene(string name) => asked = name;
	}
}
