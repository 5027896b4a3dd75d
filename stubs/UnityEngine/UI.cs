// Stand-in for Unity's UI package (UnityEngine.UI): the components hold their state (text, sprite,
// colour, interactable, isOn) and a toggle in a group switches the others off. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Text : Graphic
	{
		public string text = "";
	}

	public sealed class Image : Graphic
	{
		public Sprite sprite;
	}

	public sealed class Outline : Behaviour
	{
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white };

		public Image image { get { return GetComponent<Image>(); } }

		public void Select() { }
	}

	/// <summary>What the inspector wires to a UI event: listeners called in order.</summary>
	public class UnityEvent<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();

		public void AddListener(Action<T> listener) { listeners.Add(listener); }

		public void Invoke(T value) { foreach (Action<T> listener in listeners.ToArray()) listener(value); }
	}

	public sealed class Button : Selectable
	{
		/// <summary>A click carries no value.</summary>
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action listener) { listeners.Add(listener); }

			public void Invoke() { foreach (Action listener in listeners.ToArray()) listener(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public sealed class Toggle : Selectable
	{
		bool isOnValue = true;
		public ToggleGroup group;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return isOnValue; }
			set
			{
				if (value == isOnValue) return;
				isOnValue = value;
				if (value && group != null) group.TurnOthersOff(this);
				onValueChanged.Invoke(value);
			}
		}
	}

	public sealed class ToggleGroup : Behaviour
	{
		internal void TurnOthersOff(Toggle on)
		{
			foreach (Toggle t in EngineHost.AllComponents<Toggle>())
				if (t != on && t.group == this) t.isOn = false;
		}
	}
}
