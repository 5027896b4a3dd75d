// Stand-in for the Unity engine's physics, legacy particles, camera and lights: nothing is
// simulated. Each component holds the values the scripts set and returns what the host set (the
// player's `set` command stands in for what the physics engine would compute: a velocity, a
// wheel's contact, ...). Forces and torques added in a frame are summed so they can be shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public float maxAngularVelocity = 7;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		/// <summary>The sums of the forces and torques added during frame forceFrame.</summary>
		public Vector3 force, torque;
		public int forceFrame { get; private set; } = -1;

		public Vector3 position { get { return transform.position; } }

		void Begin()
		{
			if (forceFrame == Time.frameCount) return;
			forceFrame = Time.frameCount;
			force = torque = Vector3.zero;
		}

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { Begin(); force += f; }

		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force) { Begin(); torque += t; }

		public void AddForceAtPosition(Vector3 f, Vector3 at, ForceMode mode = ForceMode.Force) { Begin(); force += f; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public sealed class CapsuleCollider : Collider
	{
		public Vector3 center;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness { get; set; }
	}

	public struct WheelHit
	{
		public Collider collider { get; set; }
		public float force { get; set; }
	}

	public sealed class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float motorTorque;
		public float brakeTorque;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };

		/// <summary>What the physics engine reports: contact with the ground, its collider and force, and the wheel's rpm.</summary>
		public bool isGrounded;
		public Collider groundCollider;
		public float groundForce;
		public float rpm;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = isGrounded ? new WheelHit { collider = groundCollider, force = groundForce } : new WheelHit();
			return isGrounded;
		}
	}

	public struct JointMotor
	{
		public float targetVelocity { get; set; }
		public float force { get; set; }
	}

	public sealed class HingeJoint : Component
	{
		public JointMotor motor;
		public Rigidbody connectedBody;
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public float distance { get; set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);

		/// <summary>Collisions are not simulated, so there is nothing to ignore.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2) { }

		/// <summary>
		/// With no physics world, a ray down hits each enabled static collider (one with no Rigidbody
		/// above it) whose object stands below the origin, at the height difference: the ground the host
		/// placed is what a ray finds.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			if (direction.y >= 0) return new RaycastHit[0];
			return EngineHost.AllComponents<Collider>()
				.Where(c => c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.isAsset && !Moves(c.transform))
				.Select(c => new RaycastHit { collider = c, distance = origin.y - c.transform.position.y })
				.Where(h => h.distance > 0 && h.distance <= maxDistance).OrderBy(h => h.distance).ToArray();
		}

		static bool Moves(Transform t) { return t != null && (t.GetComponent<Rigidbody>() != null || Moves(t.parent)); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(origin, direction, maxDistance).Length > 0; }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, maxDistance);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		/// <summary>The layers of the project's settings, numbered in the order they are first asked for.</summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize = 0.1f, maxSize = 0.1f;
		public float minEnergy = 3, maxEnergy = 3;
		public float minEmission = 50, maxEmission = 50;
		public float emitterVelocityScale = 0.05f;
		public Vector3 localVelocity;

		/// <summary>Bursts emitted with Emit().</summary>
		public int bursts;

		public void Emit() { bursts++; }
	}

	public sealed class ParticleAnimator : Component
	{
		public Color[] colorAnimation = { Color.white, Color.white, Color.white, Color.white, Color.white };
		public Vector3 force;
	}

	public sealed class ParticleRenderer : Renderer
	{
		public Material material;
	}

	public class Material : Object { }

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return EngineHost.AllComponents<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera"); }
		}
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Unity's UI event dispatcher: here only for the `using UnityEngine.EventSystems` in DriverBodyMenu.cs.</summary>
	public class EventSystem : MonoBehaviour { }
}
