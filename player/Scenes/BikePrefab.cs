using System.Linq;
using UnityEngine;
using static Player.SceneKit;

namespace Player
{
	/// <summary>The bike prefab: one skeleton built in code with the children the scripts find by name or child index.</summary>
	public static class BikePrefab
	{
		/// <summary>A rider pose's children in the order the rider menus index them: 0 the helmet head, 1..9 the body, 10 the bare head.</summary>
		static readonly string[] riderParts = { "Head", "Body", "Arm1", "Arm2", "ForeArm1", "ForeArm2", "Thigh1", "Thigh2", "Shin1", "Shin2" };

		/// <summary>A part's seven sprites: slots 0..4 take the colourable sprites, 5 the shadow, 6 the static layer.</summary>
		static readonly string[] partSprites = { "Part0", "Part1", "Part2", "Part3", "Part4", "Shadow", "Static" };

		public static GameObject Build(string name, VehicleType vehicleType)
		{
			GameObject bike = Obj(name);
			// RiderPositions.InitMenu counts on this child order: the driver poses, the passenger poses, then two more objects.
			bool bicycle = vehicleType == VehicleType.Bicycle;
			for (int i = 0; i < (bicycle ? 7 : 9); i++) Rider("BikerPos" + i, bike.transform);
			for (int i = 0; i < (bicycle ? 2 : 3); i++) Rider("PassengerPos" + i, bike.transform);
			// The ragdolls a crash shows in place of the riders, dressed like them (RagdollDriver, RagdollPassenger).
			Rider("BikerRagdoll", bike.transform).Find("Body").gameObject.AddComponent<Rigidbody>();
			Rider("PassengerRagdoll", bike.transform).Find("Body").gameObject.AddComponent<Rigidbody>();
			// CarScript.Awake on a menu finds the dirt emitter by name.
			Emitter("ParticleWheelRearDirt", bike.transform);
			BikeParts.Add(bike);
			RaceParts(bike, vehicleType);
			bike.AddComponent<Rigidbody>();
			bike.AddComponent<CarScript>().vehicleType = vehicleType;
			return EngineHost.MakeAsset(bike);
		}

		static Transform Rider(string name, Transform bike)
		{
			Transform rider = Obj(name, bike).transform;
			foreach (string part in riderParts)
			{
				Transform partTransform = Obj(part, rider).transform;
				foreach (string sprite in partSprites) Add<SpriteRenderer>(sprite, partTransform);
			}
			// The bare-head menus add their renderers under it.
			Obj("HeadNoHelmet", rider);
			return rider;
		}

		/// <summary>
		/// What the race finds on the bike: CarScript.Awake (off a menu) finds these children by name, RiderPositions.InitTrack
		/// the riders' colliders by child index. The bike stands on the start line, its wheels on the ground at y 10.
		/// </summary>
		static void RaceParts(GameObject bike, VehicleType vehicleType)
		{
			Transform t = bike.transform;
			t.position = new Vector3(0, 11.4f, -1);
			foreach (Transform rider in t)
				if (rider.name.StartsWith("BikerPos") || rider.name.StartsWith("PassengerPos"))
				{
					// Colliders of the head (child 0), body (child 1, with its Rigidbody) and bare head (child 10); poses that
					// reach out add colliders as children 7..9 of the forearm (child 5) and shins (children 8, 9). The heads, the
					// body and the driver's shin (child 8) throw the rider off when they touch the ground.
					BikerType type = rider.name.StartsWith("BikerPos") ? BikerType.Driver : BikerType.Passenger;
					foreach (int part in new[] { 0, 1, 10 }) rider.GetChild(part).gameObject.AddComponent<CapsuleCollider>();
					rider.GetChild(0).gameObject.AddComponent<ColliderHeadScript>().bikerType = type;
					rider.GetChild(10).gameObject.AddComponent<ColliderHeadScript>().bikerType = type;
					rider.GetChild(1).gameObject.AddComponent<ColliderBodyScript>().bikerType = type;
					rider.GetChild(1).gameObject.AddComponent<Rigidbody>();
					foreach (int part in new[] { 5, 8, 9 })
						for (int i = 7; i < 10; i++)
						{
							GameObject extra = Add<CapsuleCollider>("ExtraCollider" + i, rider.GetChild(part)).gameObject;
							if (part == 8 && type == BikerType.Driver) extra.AddComponent<ColliderShin1Script>();
						}
				}
			// The poses that drag a shoe or a hand: the spot that touches the road (ShoeDustScript, HandDustCollider3Script),
			// at the foot or hand, and the dust it raises.
			string[][] dust = vehicleType == VehicleType.Bicycle
				? new[] { new[] { "BikerPos4/Shin1", "ShoeDustSpot4", "ShoeDustPE4" }, new[] { "BikerPos3/ForeArm2", "HandDustCollider3", "HandDustPE3" } }
				: new[] { new[] { "BikerPos4/Shin2", "ShoeDustSpot", "ShoeDustPE" }, new[] { "BikerPos6/Shin1", "ShoeDustSpot6", "ShoeDustPE6" },
					new[] { "BikerPos7/ForeArm2", "HandDustCollider3", "HandDustPE7" } };
			foreach (string[] limb in dust)
			{
				GameObject spot = Add<CapsuleCollider>(limb[1], t.Find(limb[0])).gameObject;
				spot.transform.localPosition = new Vector3(0, -1.1f, 0);
				if (limb[1] == "HandDustCollider3") spot.AddComponent<HandDustCollider3Script>();
				else spot.AddComponent<ShoeDustScript>();
				Emitter(limb[2], t.Find(limb[0]));
			}
			t.Find("ParticleWheelRearDirt").gameObject.AddComponent<ParticleRenderer>();
			// The front wheel's collider and its five helpers, then the rear's, each wheel 0.5 above the ground.
			foreach (string wheel in new[] { "Front", "Rear" })
				for (int i = 0; i < 6; i++)
					Add<WheelCollider>("WheelCollider" + wheel + (i == 0 ? "" : "Helper" + i), t).transform.localPosition = new Vector3(wheel == "Front" ? 1.1f : -1.1f, -0.9f, 0);
			Add<SphereCollider>("ColliderSphereFront", t).transform.localPosition = new Vector3(1.1f, -0.9f, 0);
			Add<SphereCollider>("ColliderSphereRear", t).transform.localPosition = new Vector3(-1.1f, -0.9f, 0);
			Transform wheelRear = t.Find("WheelRear");
			Add<SpriteRenderer>("SpriteWheelRearD", wheelRear).sprite = Asset<Sprite>("SpriteWheelRearD");
			// The quads (bikes 15, 16, 17, 25) have an outer rear wheel.
			if (new[] { "Bike15", "Bike16", "Bike17", "Bike25" }.Contains(bike.name))
				Add<SpriteRenderer>("SpriteWheelRearOut", wheelRear).sprite = Asset<Sprite>("SpriteWheelRearOut");
			Obj("WheelSmokeRearSpot", wheelRear);
			// The rear wheel's centre, which the drag bar follows (DragBarScript).
			Obj("SpriteWheelRearA", wheelRear);
			Emitter("WheelDustRear", t).gameObject.AddComponent<ParticleAnimator>();
			Emitter("TakaLokariKipina1", t);
			Emitter("TakaLokariKipina2", t);
			Add<SpriteRenderer>("BrakingLight", t).sprite = Asset<Sprite>("BrakingLight");
			// The loops CarScript plays while skidding, scraping, pedalling and braking.
			foreach (string loop in new[] { "skidloop1", "skidloop2", "skidloop3", "scrapeloop1", "scrapeloopRim", "bicyclePedallingLoop1", "bicycleFreeLoop1", "brakingLoop1" })
			{
				AudioSource sound = Add<AudioSource>(loop, t);
				sound.clip = Asset<AudioClip>(loop);
				sound.loop = true;
			}
			if (vehicleType == VehicleType.Bicycle)
			{
				// The pedals' hub and the seat that pose 4 tilts.
				GameObject hub = Obj("Keskio", t);
				hub.AddComponent<HingeJoint>();
				hub.AddComponent<Rigidbody>();
				Obj("SeatPart", Obj("Seat", t).transform);
			}
			else
			{
				Emitter("ExhaustParticles", t);
				Emitter("ExhaustParticles2", t);
				// The engine that a held rev limiter blows up: its sprite (with two inner ones), explosion, sound and smoke.
				Transform engine = Obj("Engine", t).transform;
				Transform sprite = Add<SpriteRenderer>("EngineSprite", engine).transform;
				sprite.GetComponent<SpriteRenderer>().sprite = Asset<Sprite>("Engine");
				for (int i = 0; i < 2; i++) Add<SpriteRenderer>("EngineSprite" + i, sprite).sprite = Asset<Sprite>("Engine" + i);
				Emitter("Explosion", engine).gameObject.AddComponent<ParticleRenderer>();
				Add<AudioSource>("ExplosionSound", engine).clip = Asset<AudioClip>("Explosion");
				Emitter("ExplosionSmoke", engine).gameObject.AddComponent<ParticleRenderer>();
			}
		}
	}
}
