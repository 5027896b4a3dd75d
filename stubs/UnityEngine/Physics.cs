// Stand-in for the Unity engine's physics, particles, camera and lights: nothing is simulated.
// Each component holds the values the scripts set and returns what the host set (the player's
// `set` command stands in for what the physics engine would compute).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component { }

	public class Collider : Component { }

	public sealed class SphereCollider : Collider { }

	public sealed class CapsuleCollider : Collider { }

	public sealed class WheelCollider : Collider { }

	public sealed class HingeJoint : Component { }

	public sealed class ParticleEmitter : Component { }

	public sealed class ParticleAnimator : Component { }

	public sealed class ParticleRenderer : Renderer { }

	public sealed class Camera : Behaviour { }

	public sealed class Light : Behaviour { }
}
