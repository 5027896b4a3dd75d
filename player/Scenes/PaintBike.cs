using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
	public static partial class SceneData
	{
		/// <summary>
		/// The paint bike menu: the five bike scripts, the eighteen rider menus and RiderPositions (its Awake
		/// instantiates the chosen bike), the tab and part number GUITextures, the toggles, the arrow selector,
		/// the slider and info styles and the buttons.
		/// </summary>
		static void MenuPaintBike()
		{
			BikeAndRiderMenus();
			MenuPaintBike menu = Add<MenuPaintBike>("MenuPaintBike");
			menu.cam = Add<Camera>("Camera");
			foreach (FieldInfo field in typeof(MenuPaintBike).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
				field.SetValue(menu, Asset<Texture2D>(field.Name));

			// The GUITextures on the 800x480 screen the menu was laid out for (ScaleGUITextures scales them):
			// the tabs along the top, the wheel tabs under them, the flip button, the part numbers under the sliders.
			GUITexture Gt(string name, float x, float y, float width, float height, Transform parent = null)
			{
				GUITexture gt = Pad(name, x, y, width, height);
				gt.transform.SetParent(parent, false);
				menu.listAllGts.Add(gt);
				return gt;
			}
			menu.gtBtnChassis = Gt("gtBtnChassis", 10, 400, 90, 70);
			menu.gtBtnWheels = Gt("gtBtnWheels", 110, 400, 90, 70);
			menu.gtBtnPipes = Gt("gtBtnPipes", 210, 400, 90, 70);
			menu.gtBtnSusp = Gt("gtBtnSusp", 310, 400, 90, 70);
			menu.gtBtnTail = Gt("gtBtnTail", 410, 400, 90, 70);
			menu.gtBtnMore = Gt("gtBtnMore", 510, 400, 90, 70);
			menu.gtBtnWheelRim = Gt("gtBtnWheelRim", 110, 330, 90, 60);
			menu.gtBtnWheelColors = Gt("gtBtnWheelColors", 210, 330, 90, 60);
			menu.gtBtnWheelSize = Gt("gtBtnWheelSize", 310, 330, 90, 60);
			menu.gtBtnFlip = Gt("gtBtnFlip", 620, 330, 80, 60);
			// MAX_CHASSIS_PARTS buttons, each with its number's label as child 0.
			for (int i = 0; i < BikeColorScript.MAX_CHASSIS_PARTS; i++)
			{
				GUITexture number = Gt("gtPartNumber" + i, 430 + 45 * i, 10, 40, 40);
				Gt("PartNumberLabel" + (i + 1), 430 + 45 * i, 10, 40, 40, number.transform);
				menu.listPartNumberBtnGts.Add(number);
			}

			menu.GUIStyleSlider = new GUIStyle { fixedWidth = 300, fixedHeight = 40 };
			menu.GUIStyleHandle = new GUIStyle { fixedWidth = 40, fixedHeight = 40 };
			menu.GUIStyleInfo = new GUIStyle { fixedWidth = 330, fixedHeight = 270, fontSize = 16 };
			menu.GUIStyleInfoBtn = new GUIStyle { fixedWidth = 70, fixedHeight = 70 };

			menu.txtArrows = Add<Text>("txtArrows");
			menu.txtPart = Add<Text>("txtPart");
			menu.txtRed = Add<Text>("txtRed");
			menu.txtGreen = Add<Text>("txtGreen");
			menu.txtBlue = Add<Text>("txtBlue");
			menu.txtPart.text = "Part";
			menu.txtRed.text = "Red";
			menu.txtGreen.text = "Green";
			menu.txtBlue.text = "Blue";

			menu.tglGroupWheelType = Add<ToggleGroup>("tglGroupWheelType");
			menu.tglWheelOffRoad = Toggle("tglWheelOffRoad", null, menu.tglGroupWheelType);
			menu.tglWheelStreet = Toggle("tglWheelStreet", null, menu.tglGroupWheelType);
			menu.tglTailRemove = Toggle("tglTailRemove", null);
			menu.tglTailBreakable = Toggle("tglTailBreakable", null);
			menu.tglMirrorRemove = Toggle("tglMirrorRemove", null);
			menu.tglHeadlightRemove = Toggle("tglHeadlightRemove", null);
			menu.tglWheelStreet.isOn = menu.tglTailRemove.isOn = menu.tglMirrorRemove.isOn = menu.tglHeadlightRemove.isOn = false;
			// What the inspector wires: each toggle's change and each button's click calls the menu's handler.
			menu.tglWheelOffRoad.onValueChanged.AddListener(on => menu.BtnWheelOffRoad());
			menu.tglWheelStreet.onValueChanged.AddListener(on => menu.BtnWheelStreet());
			menu.tglTailRemove.onValueChanged.AddListener(on => menu.BtnRemoveTail());
			menu.tglTailBreakable.onValueChanged.AddListener(on => menu.BtnBreakableTail());
			menu.tglMirrorRemove.onValueChanged.AddListener(on => menu.BtnRemoveMirror());
			menu.tglHeadlightRemove.onValueChanged.AddListener(on => menu.BtnRemoveHeadlight());
			(menu.btnArrowsPrev = Btn("btnArrowsPrev")).onClick.AddListener(() => menu.BtnRimOrPipePrev());
			(menu.btnArrowsNext = Btn("btnArrowsNext")).onClick.AddListener(() => menu.BtnRimOrPipeNext());
			Btn("BtnBack").onClick.AddListener(() => menu.BtnBack());
			Btn("BtnNext").onClick.AddListener(() => menu.BtnNext());
			Btn("BtnInfo").onClick.AddListener(() => menu.BtnInfo());
			Btn("BtnOriginal").onClick.AddListener(() => menu.BtnOriginal());
			Btn("BtnEx1").onClick.AddListener(() => menu.BtnEx1());
		}
	}
}
