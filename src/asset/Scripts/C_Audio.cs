/*
 * Loads locale-specific audio clips from Resources into static lists and enum-keyed dictionaries,
 * and plays them through one shared AudioSource. Awake stores this object's AudioSource in the
 * static ma_Audio, so every static play method depends on some C_Audio having awoken first.
 * f_LoadSound fills the shared tables and f_Reload empties them. f_LoadCharSound fills a
 * character's own clip lists instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Audio : MonoBehaviour 
{
	/// <summary>
	/// Shared by all static play methods; the last C_Audio to run Awake owns it.
	/// </summary>
	public static AudioSource ma_Audio;
	public static List <AudioClip> ml_Sounds = new List<AudioClip>();
	AudioClip[] m_AudioClip;
	public static List <AudioClip> ml_AudioClip = new List<AudioClip> ();

	public List <string> ml_VoisesName = new List<string>();
	public static Dictionary <C_Enums.Voises, AudioClip> md_Voises = new Dictionary<C_Enums.Voises, AudioClip>();

	public static List <AudioClip>ml_PeppaGoods = new List<AudioClip>();
	public static Dictionary <C_Enums.Goods, AudioClip>md_PeppaGoods = new Dictionary<C_Enums.Goods, AudioClip>();

	public static List <AudioClip>ml_SusiGoods = new List<AudioClip>();
	public static Dictionary <C_Enums.Goods, AudioClip>md_SusiGoods = new Dictionary<C_Enums.Goods, AudioClip>();

	public static List <AudioClip> ml_Coins = new List<AudioClip>();
	public static Dictionary <int, AudioClip> md_Coins = new Dictionary<int, AudioClip>();

	public static int m_LASTCHAR = -1;
	
	void Awake()
	{
		ma_Audio = GetComponent<AudioSource> ();
	}
	/// <summary>
	/// Throws if the voice has no loaded clip. Assigning clip before Play lets callers read
	/// ma_Audio.clip.length for timing, as C_Loc1 does.
	/// </summary>
	public static void f_PlaySound(C_Enums.Voises voise)
	{
		ma_Audio.clip = md_Voises [voise];
		ma_Audio.Play ();
	}
	public static void f_PlayComposit(AudioClip _clip)
	{
		ma_Audio.clip = _clip;
		ma_Audio.Play ();
	}
	public static void f_PlayOneShot(C_Enums.Goods goods, int index)
	{
	}

	/// <summary>
	/// Paths are prefixed with the locale enum's name, e.g. ENG/main or ENG/coins; only the other
	/// folder is shared by all locales. Clip i of each array becomes enum value i, so the load
	/// order must match the enum declarations. Dictionary.Add throws on a repeated key, so f_Reload
	/// must run before loading again.
	/// </summary>
	public void f_LoadSound()
	{
		string _path = C_MainMenu.me_Locale.ToString () + "/main";
		string _PeppaGoodsPath = C_MainMenu.me_Locale.ToString () + "/goods/" + "peppaGoods";
		string _SusiGoodsPath = C_MainMenu.me_Locale.ToString () + "/goods/" + "susiGoods";
		string _CoinsPath = C_MainMenu.me_Locale.ToString () + "/coins";
		string _OtherPath = "other";

		m_AudioClip = Resources.LoadAll<AudioClip>(_path);
		AudioClip[] _PeppaGoods = Resources.LoadAll<AudioClip>(_PeppaGoodsPath);
		AudioClip[] _SusiGoods = Resources.LoadAll<AudioClip>(_SusiGoodsPath);
		AudioClip[] _coins = Resources.LoadAll<AudioClip>(_CoinsPath);
		AudioClip[] _other = Resources.LoadAll<AudioClip>(_OtherPath);
		print (_PeppaGoods.Length + "(.)(.)" + _SusiGoods.Length + "(.)(.)" + _coins.Length + "(.)(.)" + _other.Length);
		print(m_AudioClip.Length);
		for(int i = 0; i < m_AudioClip.Length; ++i)
		{
			ml_AudioClip.Add(m_AudioClip[i]);
			md_Voises.Add((C_Enums.Voises)i, ml_AudioClip[i]);
		}
		for(int i = 0; i < _PeppaGoods.Length; ++i)
		{
			ml_AudioClip.Add(_PeppaGoods[i]);
			md_PeppaGoods.Add((C_Enums.Goods)i, _PeppaGoods[i]);
		}
		for(int i = 0; i < _SusiGoods.Length; ++i)
		{
			ml_AudioClip.Add(_SusiGoods[i]);
			md_SusiGoods.Add((C_Enums.Goods)i, _SusiGoods[i]);
		}
		for(int i = 0; i < _coins.Length; ++i)
		{
			ml_Coins.Add(_coins[i]);
			// Coin keys start at 1, so the first coin clip is md_Coins[1].
			md_Coins.Add(i+1, ml_Coins[i]);
		}
		for(int i = 0; i < _other.Length; ++i)
		{
			ml_Sounds.Add(_other[i]);
		}
	}
	/// <summary>
	/// Appends to the character's lists without clearing them; C_Charester.f_Start later builds its
	/// dictionaries from those lists.
	/// </summary>
	public static void f_LoadCharSound(C_Charester _mc_Char)
	{
		print (C_MainMenu.me_Locale.ToString () + "/goods/char/" + _mc_Char.f_getName ());
		AudioClip[] _goods = Resources.LoadAll<AudioClip> (C_MainMenu.me_Locale.ToString () + "/goods/char/" + _mc_Char.f_getName ());
		AudioClip[] _voise = Resources.LoadAll<AudioClip> (C_MainMenu.me_Locale.ToString () + "/voise/" + _mc_Char.f_getName ());
		print (_goods.Length);
		print (_voise.Length);
		for (int i = 0; i < _goods.Length; ++i) {
			_mc_Char.ml_Goods.Add (_goods[i]);
		}
		for (int i = 0; i < _voise.Length; ++i) {
			_mc_Char.ml_Voise.Add (_voise[i]);
		}
	}

	/// <summary>
	/// Needs at least two clips in the other folder: index 0 here and index 1 in f_ClickPlay.
	/// </summary>
	public void f_ClickButton()
	{
		ma_Audio.PlayOneShot (ml_Sounds [0]);
	}
	public void f_ClickPlay()
	{
		ma_Audio.PlayOneShot(ml_Sounds[1]);
	}
	public static void f_ClickPlayOneShot(AudioClip acl)
	{
		ma_Audio.PlayOneShot(acl);
	}
	public void f_Reload()
	{
		ml_AudioClip.Clear();
		md_Voises.Clear();
		ml_AudioClip.Clear();
		md_PeppaGoods.Clear();
		ml_AudioClip.Clear();
		md_SusiGoods.Clear();
		ml_Coins.Clear();
		md_Coins.Clear();
		ml_Sounds.Clear();

	}
}
