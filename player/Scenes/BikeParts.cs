using UnityEngine;
using static Player.SceneKit;

namespace Player
{
	/// <summary>The parts of the bike skeleton that the bike scripts and the wheel types act on.</summary>
	public static class BikeParts
	{
		public static void Add(GameObject bike)
		{
			foreach (string wheel in new[] { "WheelRear", "WheelFront" })
			{
				Transform root = Obj(wheel, bike.transform).transform;
				Obj(wheel + "Collider", root);
				Transform sprites = Obj(wheel + "Sprites", root).transform;
				for (int i = 0; i < 3; i++) Obj(wheel + "Part" + i, sprites).AddComponent<SpriteRenderer>();
				// ResourceBikeWheelType sets the tyre sprite on child 3 of child 1.
				Obj(wheel + "Tyre", sprites).AddComponent<SpriteRenderer>();
			}
		}
	}
}
