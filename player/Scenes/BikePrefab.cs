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
			Obj("BikerRagdoll", bike.transform);
			Obj("PassengerRagdoll", bike.transform);
			// CarScript.Awake on a menu finds the dirt emitter by name.
			Add<ParticleEmitter>("ParticleWheelRearDirt", bike.transform);
			BikeParts.Add(bike);
			bike.AddComponent<Rigidbody>();
			bike.AddComponent<CarScript>().vehicleType = vehicleType;
			return EngineHost.MakeAsset(bike);
		}

		static void Rider(string name, Transform bike)
		{
			Transform rider = Obj(name, bike).transform;
			foreach (string part in riderParts)
			{
				Transform partTransform = Obj(part, rider).transform;
				foreach (string sprite in partSprites) Add<SpriteRenderer>(sprite, partTransform);
			}
			// The bare-head menus add their renderers under it.
			Obj("HeadNoHelmet", rider);
		}
	}
}
