/*
 * Slides a language panel between its starting position and a target transform, and shows the flag
 * sprite for a chosen locale. f_Start must run before the other methods, since it records the
 * start position and fills the locale-to-flag map.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_LangPanel : MonoBehaviour 
{
	public C_MainMenu mc_Main;
	public SpriteRenderer msr_CurentFlag;
	public GameObject ms_LangPanel;
	public GameObject ms_Dark;
	public Transform ms_Dest;
	public List<Sprite> ml_SpriteFlag = new List<Sprite>();
	public Dictionary<C_Enums.Local,Sprite> md_Flag = new Dictionary<C_Enums.Local, Sprite>(); 
	Vector3 m_startPos;

	public void f_Start()
	{
		m_startPos = ms_LangPanel.transform.position;
		// Maps the five locales to the first five sprites in this order, so ml_SpriteFlag needs at
		// least five entries. Calling f_Start twice throws on the duplicate keys.
		md_Flag.Add(C_Enums.Local.ENG,ml_SpriteFlag[0]);
		md_Flag.Add(C_Enums.Local.FRA,ml_SpriteFlag[1]);
		md_Flag.Add(C_Enums.Local.ISP,ml_SpriteFlag[2]);
		md_Flag.Add(C_Enums.Local.PORT,ml_SpriteFlag[3]);
		md_Flag.Add(C_Enums.Local.RUS,ml_SpriteFlag[4]);

	}

	public void f_MoveLangPanel(bool b)
	{
		StartCoroutine(c_Move(b));
	}

	IEnumerator c_Move(bool b)
	{
		if(b)
		{
			// The dark overlay's collider is on only while the panel slides at 15 units per
			// second. MoveTowards lands exactly on the target, so the x comparison ends the loop.
			ms_Dark.GetComponent<BoxCollider>().enabled = true;
			while(ms_LangPanel.transform.position.x != ms_Dest.position.x)
			{
				ms_LangPanel.transform.position = Vector3.MoveTowards(ms_LangPanel.transform.position,ms_Dest.position, Time.deltaTime * 15);
				yield return null;
			}
			ms_Dark.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			ms_Dark.GetComponent<BoxCollider>().enabled = true;
			while(ms_LangPanel.transform.position.x !=  m_startPos.x)
			{
				ms_LangPanel.transform.position = Vector3.MoveTowards(ms_LangPanel.transform.position,m_startPos,Time.deltaTime * 15);
				yield return null;
			}
			ms_Dark.GetComponent<BoxCollider>().enabled = false;
		}
		yield return null;
	}

	public void f_setFlag(C_Enums.Local flag)
	{
		// A locale missing from md_Flag throws KeyNotFoundException.
		msr_CurentFlag.sprite = md_Flag[flag];
	}

}
