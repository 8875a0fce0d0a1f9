// The four scenes, built in code as Unity would load them, with the inspector values that the scripts' fields ask for.
// Art is a blank placeholder: a sprite or clip with a name and nothing else.
using System;
using System.Collections.Generic;
using System.Linq;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using UnityEngine;

/// <summary>
/// f_Register adds the builders in index order, so scene 0 is f_Start, 1 f_Menu, 2 f_Intro and 3
/// f_Shop. Engine.f_LoadLevel runs one builder and only then wakes the scripts it added, so every
/// field set below is in place first.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Gives the flag buttons' order from the top and the order of the sprites added to
	/// ml_SpriteFlag; each flag's object and sprite are named by the enum value.
	/// </summary>
	static readonly C_Enums.Local[] ms_Langs = { C_Enums.Local.ENG, C_Enums.Local.FRA, C_Enums.Local.ISP, C_Enums.Local.PORT, C_Enums.Local.RUS };

	public static void f_Register()
	{
		Engine.ml_Scenes.AddRange(new Action[] { f_Start, f_Menu, f_Intro, f_Shop });
	}

	static GameObject f_Obj(string _name, float _x, float _y, float _z, GameObject _parent = null, string _tag = "Untagged")
	{
		GameObject go = new GameObject(_name);
		go.tag = _tag;
		// The parent is set before localPosition, so the coordinates end up relative to it: a
		// child at (0, 2) under an object at (0, 0, 1) sits at (0, 2, 1) in the world.
		go.transform.parent = _parent == null ? null : _parent.transform;
		go.transform.localPosition = new Vector3(_x, _y, _z);
		return go;
	}

	static SpriteRenderer f_Sprite(GameObject _go, string _sprite)
	{
		SpriteRenderer sr = _go.AddComponent<SpriteRenderer>();
		sr.sprite = _sprite == null ? null : new Sprite(_sprite);
		return sr;
	}

	static BoxCollider f_Box(GameObject _go, float _width, float _height, bool _enabled = true)
	{
		BoxCollider box = _go.AddComponent<BoxCollider>();
		// Taps test only x and y against half the size, so a 1.6 by 1.6 button at (0, -1) answers
		// for x from -0.8 to 0.8 and y from -1.8 to -0.2.
		box.size = new Vector3(_width, _height, 1);
		box.enabled = _enabled;
		return box;
	}

	/// <summary>
	/// A tappable object showing the sprite of its name.
	/// </summary>
	static GameObject f_Button(string _name, float _x, float _y, float _z, GameObject _parent, string _tag)
	{
		GameObject go = f_Obj(_name, _x, _y, _z, _parent, _tag);
		f_Sprite(go, _name);
		f_Box(go, 1.6f, 1.6f);
		return go;
	}

	static C_Audio f_Audio()
	{
		GameObject go = f_Obj("Audio", 0, 0, 0);
		go.AddComponent<AudioSource>();
		return go.AddComponent<C_Audio>();
	}

	static C_Zatemnenie f_Dark(float _alpha, BoxCollider _block)
	{
		// With a block, the 20 by 12 box at z -5 is nearer the camera than buttons at z 0, so
		// while enabled it takes every raycast over the whole view, about 17.8 by 10 units at 1280
		// by 720.
		GameObject go = f_Obj("Dark", 0, 0, -8);
		C_Zatemnenie dark = go.AddComponent<C_Zatemnenie>();
		dark.msr_spriterend = f_Sprite(go, "dark");
		dark.msr_spriterend.color = new Color(0, 0, 0, _alpha);
		dark.alfa = 1;
		dark.ms_BoxColl = _block;
		return dark;
	}

	static Animator f_Char(string _name, float _x, float _y, GameObject _parent)
	{
		GameObject go = f_Obj(_name, _x, _y, 0, _parent);
		f_Sprite(go, _name);
		return go.AddComponent<Animator>();
	}

	static void f_Start()
	{
		// The name matters: the Android stub sends ad callbacks to the active object found by the
		// name ManagerGoogle.
		GameObject manager = f_Obj("ManagerGoogle", 0, 0, 0);
		manager.AddComponent<C_StartManagerGoogle>().isManager = true;
		manager.AddComponent<GAB>().m_bundleIdentifier = "com.talvelin.babyshopingfree";
		manager.AddComponent<Inter>();
		manager.AddComponent<Banner>();
	}

	static void f_Menu()
	{
		C_MainMenu main = f_Obj("MainMenu", 0, 0, 0).AddComponent<C_MainMenu>();
		main.mc_Audio = f_Audio();
		main.mc_Zatemnenie = f_Dark(0, null);
		// The three arrays run in parallel: entry i gives a button's name and sprite, its type and
		// its x, y, so play is ePlay at (0, -1).
		string[] buttons = { "play", "rate", "money", "site", "back", "menu", "sound" };
		C_Enums.ButtonType[] types = { C_Enums.ButtonType.ePlay, C_Enums.ButtonType.eRate, C_Enums.ButtonType.eMoney, C_Enums.ButtonType.eOBTAVEL, C_Enums.ButtonType.eBack, C_Enums.ButtonType.eMenu, C_Enums.ButtonType.eSound };
		float[,] places = { { 0, -1 }, { -4, -3.5f }, { 4, -3.5f }, { 0, -3.5f }, { -7.5f, -4 }, { 7.5f, -4 }, { 7.5f, 4 } };
		for (int i = 0; i < buttons.Length; i++)
		{
			f_Button(buttons[i], places[i, 0], places[i, 1], 0, null, "menu").AddComponent<C_ButtonType>().me_ButtonType = types[i];
		}

		C_LangPanel lang = f_Obj("LangPanel", 0, 0, 0).AddComponent<C_LangPanel>();
		main.mc_langPanel = lang;
		lang.mc_Main = main;
		lang.msr_CurentFlag = f_Button("flag", -7.5f, 4, 0, null, "flag").GetComponent<SpriteRenderer>();
		// The panel starts at x -12, outside the view, which spans about -8.9 to 8.9 across;
		// FlagPanelDest at x -7 goes to the script as ms_Dest.
		lang.ms_LangPanel = f_Obj("FlagPanel", -12, 0, -1);
		lang.ms_Dark = f_Obj("FlagBlock", 0, 0, -2);
		// This box starts disabled, so it catches no taps until the script turns it on.
		f_Box(lang.ms_Dark, 20, 12, false);
		lang.ms_Dest = f_Obj("FlagPanelDest", -7, 0, -1).transform;
		for (int i = 0; i < ms_Langs.Length; i++)
		{
			lang.ml_SpriteFlag.Add(new Sprite(ms_Langs[i].ToString()));
			// Flags stack downward 1.5 apart inside the panel: ENG at y 2.5, FRA 1, ISP -0.5, PORT
			// -2, RUS -3.5.
			f_Button(ms_Langs[i].ToString(), 0, 2.5f - 1.5f * i, 0, lang.ms_LangPanel, "FlagPanel").AddComponent<C_ButtLang>().me_lang = ms_Langs[i];
		}

		GameObject dialog = f_Obj("RateUs", 0, 10, -6);
		C_RateUs rate = dialog.AddComponent<C_RateUs>();
		main.mc_RateUs = rate;
		// While disabled, the engine neither starts nor updates this script; the dialog itself
		// begins at y 10, above the view's -5 to 5.
		rate.enabled = false;
		dialog.AddComponent<AudioSource>();
		rate.ms_RateUs = dialog;
		rate.m_BoxCollBlock = f_Box(f_Obj("RateBlock", 0, 0, -5), 20, 12, false);
		rate.msr_Mgla = f_Sprite(f_Obj("Fog", 0, 0, -4), "fog");
		rate.msr_Mgla.color = new Color(0, 0, 0, 0);
		rate.mt_Label0 = f_Obj("Label0", 0, 2, 0, dialog).AddComponent<TextMesh>();
		rate.mt_Label1 = f_Obj("Label1", 0, 1, 0, dialog).AddComponent<TextMesh>();
		rate.ml_Rate.AddRange(new[] { "rateENG", "rateFRA", "ratePORT", "rateRUS", "rateISP" }.Select(n => new AudioClip(n)));
		foreach (string tag in new[] { "Rate_Ok", "Rate_Exit" })
		{
			// Each button takes the loop value as its tag, with ok or exit as its name and sprite:
			// ok sits at x -2 and exit at x 2, and their colliders are listed in that order.
			GameObject button = f_Button(tag == "Rate_Ok" ? "ok" : "exit", tag == "Rate_Ok" ? -2 : 2, -2, 0, dialog, tag);
			button.AddComponent<buttonScale>();
			rate.ml_buttonList.Add(button.GetComponent<BoxCollider>());
		}
	}

	static void f_Intro()
	{
		C_Loc1 intro = f_Obj("Intro", 0, 0, 0).AddComponent<C_Loc1>();
		intro.mc_Audio = f_Audio();
		intro.mc_Zatemnenie = f_Dark(0, null);
		intro.ms_Loc1 = f_Obj("Meadow", 0, 0, 1);
		intro.ms_Loc2 = f_Obj("ShopFront", 0, 0, 1);
		// Inactive, so Find, raycasts and the engine's Start and Update skip ShopFront and its
		// children Susi and Peppa until it is activated.
		intro.ms_Loc2.SetActive(false);
		intro.ms_AnimatorKoza = f_Char("Goat", 0, -1, intro.ms_Loc1);
		intro.ms_Susi = f_Char("Susi", -3, -1, intro.ms_Loc2);
		intro.ms_Peppa = f_Char("Peppa", 3, -1, intro.ms_Loc2);
		foreach (Animator a in new[] { intro.ms_Susi, intro.ms_Peppa })
		{
			a.gameObject.AddComponent<C_Char>().mc_Loca1 = intro;
			// When Speak turns on, f_SetBool is sent to that character's object one second later,
			// where C_Char receives it.
			a.AddEvent("Speak", 1, "f_SetBool");
		}
	}

	static void f_Shop()
	{
		C_Loc2 shop = f_Obj("Shop", 0, 0, 0).AddComponent<C_Loc2>();
		f_Audio();
		// The shop opens fully dark, at alpha 1, with its block enabled, so every tap in view hits
		// that block until it is disabled.
		shop.mc_Dark = f_Dark(1, f_Box(f_Obj("DarkBlock", 0, 0, -5), 20, 12));
		shop.ms_Store = f_Obj("Store", 0, 0, 1);
		shop.ms_Warehouse = f_Obj("Warehouse", 0, 0, 1);
		shop.ms_Warehouse.SetActive(false);
		shop.ms_Kassa = f_Obj("Checkout", 0, 0, 1);
		shop.ms_Kassa.SetActive(false);

		shop.ma_Peppa = f_Char("Peppa", -3, -1, shop.ms_Store);
		shop.ma_Peppa.gameObject.AddComponent<C_Peppa>().mc_Loc2 = shop;
		shop.ma_Peppa.AddEvent("saySusi", 0.5f, "f_HeadMoveEnd");
		shop.ma_Peppa.AddEvent("saySusi", 1, "f_SetBool");
		foreach (string name in new[] { "rabbit", "pony" })
		{
			// Both customers start at x 12, beyond the view's right edge near 8.9; CharDest at (3,
			// -1) goes to the shop as ms_DestCharPos.
			Animator a = f_Char(name, 12, -1, shop.ms_Store);
			C_Charester c = a.gameObject.AddComponent<C_Charester>();
			c.m_NameChar = name;
			c.mc_Loc2 = shop;
			c.msr_Goods = f_Sprite(f_Obj(name + "Goods", -0.5f, 0, 0, a.gameObject), null);
			shop.ml_AnimatorChar.Add(a);
			shop.ml_Char.Add(c);
		}
		shop.ms_DestCharPos = f_Obj("CharDest", 3, -1, 0, shop.ms_Store).transform;
		shop.ms_Goods = f_Sprite(f_Obj("Goods", 0, 2, 0, shop.ms_Store), null);
		shop.ma_Goods = shop.ms_Goods.gameObject.AddComponent<Animator>();

		string[] goods = Enum.GetNames(typeof(C_Enums.Goods));
		// Sprite i is named after the i-th Goods name, the same index that each prefab below gets
		// as its C_Part id.
		shop.ml_GoodsSprite = goods.Select(g => new Sprite(g)).ToList();
		C_Goods shelf = f_Obj("Shelf", 0, 0, 0, shop.ms_Warehouse).AddComponent<C_Goods>();
		shop.mc_Goods = shelf;
		shelf.ms_goodsparent = shelf.transform;
		for (int i = 0; i < goods.Length; i++)
		{
			GameObject prefab = f_Button(goods[i], 0, 0, 0, null, "goods");
			prefab.AddComponent<C_Part>().m_ID = i;
			// Once out of the engine's object list, the prefab is never woken, updated, found or
			// hit by a raycast; only copies made with Object.Instantiate join the scene.
			Engine.ml_Objects.Remove(prefab);
			shelf.ml_GoodsPref.Add(prefab);
		}
		for (int i = 0; i < 8; i++)
		{
			// Two rows of four: x is -4, -1, 2, 5, and y is 2 for the first four and -0.5 for the
			// rest, so Place5 is at (-1, -0.5).
			shelf.ml_GoodsPos.Add(f_Obj("Place" + i, -4 + 3 * (i % 4), i < 4 ? 2 : -0.5f, 0, shop.ms_Warehouse).transform);
		}
		shop.ms_Susi = f_Char("Susi", -7, -3, shop.ms_Warehouse).gameObject;
		shop.ms_Susi.AddComponent<C_Susi>().mc_Loc2 = shop;
		shop.ms_Susi.GetComponent<Animator>().AddEvent("brosok", 0.5f, "f_StopAnim");
		shop.ms_Susi.GetComponent<Animator>().AddEvent("pechal", 0.5f, "f_StopPechal");
		shop.ms_SusiDestPos = f_Obj("SusiDest", 0, -3, 0, shop.ms_Warehouse).transform;
		shop.msr_SusiRenderer = f_Sprite(f_Obj("SusiGoods", 0.5f, 0.5f, 0, shop.ms_Susi), null);
		shop.msr_SusiGoodsPos = shop.msr_SusiRenderer.transform;

		GameObject till = f_Obj("Till", 0, -4, 0, shop.ms_Kassa);
		shop.mc_Kassa = till.AddComponent<C_Kassa>();
		shop.mc_Kassa.moneyPos = f_Obj("TillMoney", 0, 0.5f, 0, till).transform;
		shop.ms_KasaClose = f_Obj("TillClose", 0, -4, 0, shop.ms_Kassa).transform;
		shop.ms_KasaOpen = f_Obj("TillOpen", 0, -1, 0, shop.ms_Kassa).transform;
		shop.ml_SpriteNum = Enumerable.Range(0, 10).Select(n => new Sprite(n.ToString())).ToList();
		shop.ml_KasaNum.Add(f_Sprite(f_Obj("till0", 0.3f, -0.5f, 0, till), "0"));
		shop.ml_KasaNum.Add(f_Sprite(f_Obj("till1", -0.3f, -0.5f, 0, till), "0"));
		shop.msr_num1 = f_Sprite(f_Obj("price1", 5.5f, 3.5f, 0, shop.ms_Kassa), null);
		shop.msr_num0 = f_Sprite(f_Obj("price0", 6, 3.5f, 0, shop.ms_Kassa), null);
		foreach (int coin in new[] { 1, 3, 5 })
		{
			// Places run along y -4 at x = -7.5 + 0.75 × coin: coin 1 at -6.75, 3 at -5.25 and 5
			// at -3.75; each coin's id is its value.
			Transform place = f_Obj("coinPlace" + coin, -7.5f + coin * 0.75f, -4, 0, shop.ms_Kassa).transform;
			GameObject go = f_Button("coin" + coin, place.localPosition.x, place.localPosition.y, 0, shop.ms_Kassa, "money");
			// The sprite is hidden but the box stays enabled, so raycasts still hit the coin once
			// the checkout is active.
			go.GetComponent<SpriteRenderer>().enabled = false;
			go.AddComponent<C_Part>().m_ID = coin;
			shop.ml_moneyPos.Add(place);
		}

		shop.m_SisiNo = new AudioClip("susiNo");
		shop.m_SusiNo1 = new AudioClip("susiNo1");
		shop.m_CoinsErr = new AudioClip("coinsError");
		shop.ml_SpaArt = new List<int> { 0, 1, 3, 5, 11, 16 };
		shop.ml_SpaFra = new List<int> { 0, 1, 3, 6, 12, 18 };
		shop.ml_SpaPort = new List<int> { 0, 1, 3, 5, 12, 16 };

		GameObject menu = f_Button("menuButton", -7.5f, 4, 0, null, "but_menu");
		c_border border = menu.AddComponent<c_border>();
		border.me_side = c_border.borderSide.left;
		border.delta = menu;
	}
}
