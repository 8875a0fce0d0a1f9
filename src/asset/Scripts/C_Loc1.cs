/*
 * Runs the opening cutscene. One second after Start, a coroutine plays a sequence of voice lines
 * with speaking animations. It then fades from ms_Loc1 to ms_Loc2 through C_Zatemnenie, and
 * finally fades out and loads scene 3. Awake maps speaker index 0 to ms_Susi and index 1 to
 * ms_Peppa.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Loc1 : MonoBehaviour 
{
	public C_Audio mc_Audio;
	public C_Zatemnenie mc_Zatemnenie;
	
	public GameObject ms_Loc1;
	public GameObject ms_Loc2;
	
	public Animator ms_AnimatorKoza;
	public Animator ms_Susi;
	public Animator ms_Peppa;
	
	Dictionary<int, Animator> md_Animation = new Dictionary<int, Animator>();
	public bool m_AnimationStart;
	
	void Awake()
	{
		md_Animation.Add (0, ms_Susi);
		md_Animation.Add (1, ms_Peppa);
	}
	void Start () 
	{
		Invoke ("f_SetStart", 1f);	
	}
	public void f_SetStart()
	{
		StartCoroutine (C_Animaion ());
	}
	void f_SwitchLoc()
	{
		mc_Zatemnenie.f_zatemnenie (ms_Loc1, ms_Loc2);
	}
	void f_Loadlevel()
	{
		Application.LoadLevel (2);
	}
	void f_CharSpeakLoc2(int index)
	{
		// Index must be 0 or 1, the only keys added in Awake.
		m_AnimationStart = true;
		md_Animation[index].SetBool("Speak", true);
	}	
	IEnumerator C_Animaion()
	{
		// koza speak
	
		ms_AnimatorKoza.SetBool("Speak", true);
		C_Audio.f_PlaySound (C_Enums.Voises.GazelSay);
		// The clip was just assigned by f_PlaySound, so this waits for its full length plus half a
		// second.
		yield return new WaitForSeconds (C_Audio.ma_Audio.clip.length+0.5f);
		ms_AnimatorKoza.SetBool("Speak", false);
		yield return new WaitForSeconds(1f);
		f_SwitchLoc();
		// darkEnd is static and reset to false when the fade starts; it turns true only after the
		// fade back in ends.
		while (!C_Zatemnenie.darkEnd) 
		{
			yield return null;
		}
		// susi
		yield return new WaitForSeconds(1f);
		f_CharSpeakLoc2(0);
		C_Audio.f_PlaySound (C_Enums.Voises.SusiSay1_0);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		md_Animation[0].SetBool("Speak", false);
		// Peppa
		yield return new WaitForSeconds(1f);
		f_CharSpeakLoc2(1);
		C_Audio.f_PlaySound (C_Enums.Voises.PeppaSay1_0);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		md_Animation[1].SetBool("Speak", false);
		// Susi
		yield return new WaitForSeconds(1f);
		f_CharSpeakLoc2(0);
		C_Audio.f_PlaySound (C_Enums.Voises.SysiSay1_1);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		md_Animation[0].SetBool("Speak", false);
		
		yield return new WaitForSeconds (1f);
		mc_Zatemnenie.f_EndLvl (3);
	}
}
