/*
 * Resets the Speak animator flag and clears C_Loc1's m_AnimationStart.
 */
using UnityEngine;

public class C_Char : MonoBehaviour 
{
	public C_Loc1 mc_Loca1;
	
	public void f_SetBool()
	{
		this.gameObject.GetComponent<Animator>().SetBool("Speak", false);
		mc_Loca1.m_AnimationStart = false;
	}
}
