using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
	public static partial class SceneData
	{
		/// <summary>
		/// The rider menu: the five bike scripts, the eighteen rider menus and RiderPositions that MenuPaintRiders finds by
		/// name, its header buttons, arrows, five part-number GUITextures and GUI styles; it instantiates the chosen bike itself.
		/// </summary>
		static void MenuPaintDriver()
		{
			BikeAndRiderMenus();
			MenuPaintRiders menu = Add<MenuPaintRiders>("MenuPaintRiders");
			// The header: the rider buttons, the part buttons and their sub-part rows, the gender button; two labels are child texts.
			menu.btnDriver = Btn("btnDriver");
			menu.btnPassenger = Btn("btnPassenger");
			menu.btnPassengerText = Add<Text>("btnPassengerText", menu.btnPassenger.transform);
			menu.btnPassengerText.text = "Passenger";
			menu.btnPassengerText.gameObject.AddComponent<Outline>();
			menu.btnHead = Btn("btnHead");
			menu.btnNoHelmet = Btn("btnNoHelmet");
			menu.btnBody = Btn("btnBody");
			menu.btnNoHelmetHead = Btn("btnNoHelmetHead");
			menu.btnNoHelmetHair = Btn("btnNoHelmetHair");
			menu.btnNoHelmetHat = Btn("btnNoHelmetHat");
			menu.btnNoHelmetGlasses = Btn("btnNoHelmetGlasses");
			menu.btnBodyUpper = Btn("btnBodyUpper");
			menu.btnBodyLower = Btn("btnBodyLower");
			menu.btnBodySocks = Btn("btnBodySocks");
			menu.btnBodyShoes = Btn("btnBodyShoes");
			menu.btnMaleOrFemale = Btn("btnMaleOrFemale");
			menu.btnMaleOrFemaleText = Add<Text>("btnMaleOrFemaleText", menu.btnMaleOrFemale.transform);
			menu.btnArrowsPrev = Btn("btnArrowsPrev");
			menu.btnArrowsNext = Btn("btnArrowsNext");
			menu.txtArrows = Add<Text>("txtArrows");
			// Part numbers 1..5 above the colour sliders (no part has more colourable pieces); Start scales their insets.
			for (int i = 0; i < 5; i++)
				menu.listPartNumberBtnGts.Add(Pad("gtPartNumber" + (i + 1), 430 + 60 * i, 300, 50, 50));
			menu.listAllGts.AddRange(menu.listPartNumberBtnGts);
			// Sizes on the 800x480 screen the menu was laid out for; Start scales them.
			menu.GUIStyleSlider = new GUIStyle { fixedWidth = 300, fixedHeight = 30 };
			menu.GUIStyleHandle = new GUIStyle { fixedWidth = 30, fixedHeight = 30 };
			menu.GUIStyleInfo = new GUIStyle { fixedWidth = 330, fixedHeight = 260, fontSize = 16 };
			menu.GUIStyleInfoBtn = new GUIStyle();
			menu.txtInfoWindow = Asset<Texture2D>("txtInfoWindow");
			menu.txtBtnInfo = Asset<Texture2D>("txtBtnInfo");
			menu.txtLoadingWindow = Asset<Texture2D>("txtLoadingWindow");
		}
	}
}
