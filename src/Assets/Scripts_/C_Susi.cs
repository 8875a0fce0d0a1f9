/*
 * Clears Susi's throw and sad animator flags, which C_Loc2 sets during the round.
 */
using UnityEngine;

public class C_Susi : MonoBehaviour {

	public C_Loc2 mc_Loc2;

	public void f_StartPutGoods()
	{
	}

	public void f_StopAnim()
	{
		gameObject.GetComponent<Animator>().SetBool("brosok",false);
	}

	public void f_StopPechal()
	{
		gameObject.GetComponent<Animator>().SetBool("pechal",false);
	}
}
