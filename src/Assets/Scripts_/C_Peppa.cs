/*
 * Sets the C_Loc2 flags that its c_Move coroutine waits on before it continues.
 */
using UnityEngine;

public class C_Peppa : MonoBehaviour {

	public C_Loc2 mc_Loc2;

	public void f_SetBool()
	{
		mc_Loc2.m_Switch = true;
	}

	public void f_HeadMoveEnd()
	{
		mc_Loc2.m_backPeppaHead = true;
	}
}
