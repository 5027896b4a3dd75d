using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// <summary>Helpers for scene data: objects, components and the inspector references a scene file would hold.</summary>
	public static class SceneKit
	{
		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		/// <summary>A legacy particle emitter, off until a script turns it on.</summary>
		public static ParticleEmitter Emitter(string name, Transform parent = null)
		{
			ParticleEmitter emitter = Add<ParticleEmitter>(name, parent);
			emitter.emit = false;
			return emitter;
		}

		/// <summary>A blank placeholder asset (sprite, texture, clip, ...) named after what it stands for.</summary>
		public static T Asset<T>(string name) where T : UnityEngine.Object, new()
		{
			return new T { name = name };
		}

		/// <summary>
		/// Fills each null public reference of the component with a new object named after the field (placed
		/// under parent), or a placeholder asset; the fields the scene data has set stay as they are.
		/// </summary>
		public static T Fill<T>(T component, Transform parent = null) where T : Component
		{
			for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(component) is UnityEngine.Object current && current) continue;
					if (f.FieldType == typeof(GameObject))
						f.SetValue(component, Obj(f.Name, parent));
					else if (f.FieldType == typeof(Transform))
						f.SetValue(component, Obj(f.Name, parent).transform);
					else if (typeof(Component).IsAssignableFrom(f.FieldType))
						f.SetValue(component, Obj(f.Name, parent).AddComponent(f.FieldType));
					else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
					{
						UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
						asset.name = f.Name;
						f.SetValue(component, asset);
					}
				}
			return component;
		}
	}
}
