/*
 * Holds one character's goods, voice and article clips and builds index-keyed dictionaries from
 * them. The lists must be filled before f_Start runs, for example by C_Audio.f_LoadCharSound.
 * Article clips are loaded for every locale except RUS.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Charester : MonoBehaviour 
{
	public string m_NameChar;
	public SpriteRenderer msr_Goods;
	
	public C_Loc2 mc_Loc2;
	
	public List <AudioClip>ml_Goods = new List<AudioClip>();
	public List <AudioClip>ml_Voise = new List<AudioClip>();

	public Dictionary<C_Enums.Goods, AudioClip> md_Goods = new Dictionary<C_Enums.Goods, AudioClip>();
	public Dictionary <C_Enums.CharVoises, AudioClip> md_CharVoise = new Dictionary<C_Enums.CharVoises, AudioClip>();
	public List<AudioClip> ml_Article = new List<AudioClip>();
	
	
	/// <summary>
	/// List index i becomes enum key i; calling this twice throws on duplicate keys.
	/// </summary>
	public void f_Start()
	{

		for (int i = 0; i < ml_Goods.Count; i++) 
		{
			md_Goods.Add((C_Enums.Goods)i, ml_Goods[i]);
		}
		for (int i = 0; i < ml_Voise.Count; i++) 
		{
			md_CharVoise.Add((C_Enums.CharVoises)i, ml_Voise[i]);
		}
		if (C_MainMenu.me_Locale != C_Enums.Local.RUS) 
		{
			f_loadArticle();
		}
	}
	public string f_getName()
	{
		return m_NameChar;
	}
	public void f_SetGoods()
	{
		// Shows the sprite at C_Loc2's current goods index.
		msr_Goods.sprite = mc_Loc2.ml_GoodsSprite [mc_Loc2.m_CurentGoods];
	}
	public void f_loadArticle()
	{
		AudioClip[] _artClip = Resources.LoadAll<AudioClip>(C_MainMenu.me_Locale.ToString() + "/art/" + m_NameChar);
		for (int i = 0; i < _artClip.Length; i++) 
		{
			ml_Article.Add(_artClip[i]);
		}
		print("artChar" + ml_Article.Count);
	}
}
