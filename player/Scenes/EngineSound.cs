using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
	public static partial class SceneData
	{
		/// <summary>The engine sound menu: the sound's name and number, the rev gauge and slider, the preview engine.</summary>
		static void MenuEngineSound()
		{
			MenuEngineSound menu = Add<MenuEngineSound>("MenuEngineSound");
			GameObject previewer = Obj("EnginePreviewer");
			menu.enginePreviewerMenuJS = previewer.AddComponent<EnginePreviewerMenuJS>();
			menu.enginePreviewerMenuJS.menuEngineSound = menu;
			menu.enginePreviewerMenuJS.engine = previewer.AddComponent<EnginePreviewer>();
			// Sizes on the 800x480 screen the menu was laid out for; Start scales them.
			menu.GUIStyleSlider = new GUIStyle { fixedWidth = 470, fixedHeight = 40 };
			menu.GUIStyleHandle = new GUIStyle { fixedWidth = 40, fixedHeight = 40 };
			menu.listAllGts.Add(Pad("GtBackground", 0, 0, 800, 480));
			menu.listAllGts.Add(Pad("GtGauge", 272, 112, 256, 256));
			Fill(menu);
			// What the inspector wires: each button's click calls the menu's handler.
			Btn("BtnBack").onClick.AddListener(() => menu.BtnBack());
			Btn("BtnNext").onClick.AddListener(() => menu.BtnNext());
			Btn("BtnUp").onClick.AddListener(() => menu.BtnUp());
			Btn("BtnDown").onClick.AddListener(() => menu.BtnDown());
		}

		static Button Btn(string name)
		{
			Button button = Add<Button>(name);
			button.gameObject.AddComponent<Image>().sprite = Asset<Sprite>(name);
			return button;
		}
	}
}
