using UnityEngine;
using static Player.SceneKit;

namespace Player
{
	/// <summary>
	/// The parts of the bike skeleton that the bike scripts and the wheel types act on. One skeleton
	/// serves every bike: it holds the most parts any bike has, and the scripts show or hide them
	/// per bike. Each group hangs under a holder that stays active, so the scripts find it by name
	/// while its parts are hidden. Add it after the riders (the paint menus take the bike's first
	/// child for the driver).
	/// </summary>
	public static class BikeParts
	{
		public static void Add(GameObject bike)
		{
			Transform root = bike.transform;

			// child 0 (hidden on the paint screen), child 1 the sprites: rim, hub, brake disc, and the
			// tyre as child 3, which ResourceBikeWheelType sets
			foreach (string wheel in new[] { "WheelRear", "WheelFront" })
			{
				Transform w = Obj(wheel, root).transform;
				w.localPosition = new Vector3(wheel == "WheelRear" ? -1.25f : 1.3f, -0.55f, 0);
				Obj(wheel + "Collider", w);
				Transform sprites = Obj(wheel + "Sprites", w).transform;
				string[] names = { "Rim", "Hub", "BrakeDisc" };
				for (int i = 0; i < 3; i++) Sprite(wheel + "Part" + i, sprites, names[i], 5 + i);
				Sprite(wheel + "Tyre", sprites, "Tyre", 4);
			}

			// chassis colour parts (BikeColorScript.MAX_CHASSIS_PARTS)
			Transform chassis = Obj("BikeChassis", root).transform;
			for (int i = 0; i < BikeColorScript.MAX_CHASSIS_PARTS; i++) Sprite("ChassisPart" + i, chassis, "ChassisPart" + i, 10 + i);

			// the pipe on the near side of the bike (drawn over it) or on the far side (under it)
			Transform pipes = Obj("BikePipes", root).transform;
			pipes.localPosition = new Vector3(-0.6f, -0.2f, 0);
			foreach (string side in new[] { "PipeNearSide", "PipeFarSide" })
			{
				Transform s = Obj(side, pipes).transform;
				s.localPosition = new Vector3(0, side == "PipeFarSide" ? 0.05f : 0, 0);
				for (int i = 0; i < BikeColorScript.MAX_PIPE_PARTS; i++) Sprite(side + "Part" + i, s, "PipePart" + i, 30 + i);
			}

			// the tail, pivoting where it starts on the bike, with the sparkle collider at its tip
			Transform tail = Obj("BikeTail", root).transform;
			tail.localPosition = new Vector3(-1.05f, 0.35f, 0);
			Transform tailSprite = Sprite("Tail", tail, "Tail", 9).transform;
			GameObject spot = Obj("TailSparkleSpot", tailSprite);
			spot.transform.localPosition = new Vector3(-0.6f, -0.15f, 0);
			spot.AddComponent<SphereCollider>().radius = 0.1f;
			spot.AddComponent<SparkleSpotScript>();

			Transform mirror = Obj("BikeMirror", root).transform;
			mirror.localPosition = new Vector3(0.75f, 1.0f, 0);
			Sprite("Mirror", mirror, "Mirror", 18);

			// the lamp a motorbike shows, and the beam every bike shines at night
			Transform headlight = Obj("BikeHeadlight", root).transform;
			headlight.localPosition = new Vector3(1.15f, 0.55f, 0);
			Sprite("Headlight", headlight, "Headlight/Lamp", 19);
			SpriteRenderer beam = Sprite("HeadlightBeam", headlight, "HeadlightGlow", 40);
			beam.gameObject.AddComponent<Light>().enabled = beam.enabled = false;
		}

		static SpriteRenderer Sprite(string name, Transform parent, string sprite, int sortingOrder)
		{
			SpriteRenderer rend = Obj(name, parent).AddComponent<SpriteRenderer>();
			rend.sprite = Asset<Sprite>(sprite);
			rend.sortingOrder = sortingOrder;
			return rend;
		}
	}
}
