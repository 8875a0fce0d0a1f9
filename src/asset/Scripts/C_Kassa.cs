/*
 * Slides this object to a given point, using the coroutine chosen by the flag; both coroutines
 * move it at 3 units per second.
 */
using UnityEngine;
using System.Collections;

public class C_Kassa : MonoBehaviour 
{
	public Transform moneyPos;

	public void f_Move (bool b, Vector3 _pos)
	{
		if (b) {
			StartCoroutine(c_Open(_pos));		
		} else {
			StartCoroutine(c_Close(_pos));	
		}
	}
	/// <summary>
	/// Stops once within 0.01 of the target and then snaps onto it exactly; for example, a 1.5 unit
	/// move takes about 0.5 s.
	/// </summary>
	IEnumerator c_Open(Vector3 _pos)
	{
		bool yes = false;
		while (!yes) 
		{
			transform.position = Vector3.MoveTowards(transform.position, _pos, Time.deltaTime * 3);
			if (Vector3.Distance(transform.position, _pos) < 0.01f) 
			{
				yes = true;	
			}
			yield return null;
		}
		transform.position = _pos;
	}
	IEnumerator c_Close(Vector3 _pos)
	{
		bool yes = false;
		while (!yes) 
		{
			transform.position = Vector3.MoveTowards(transform.position, _pos, Time.deltaTime * 3);
			if (Vector3.Distance(transform.position, _pos) < 0.01f) 
			{
				yes = true;	
			}
			yield return null;
		}
		transform.position = _pos;
	}
	
	/// <summary>
	/// Exposes the moneyPos anchor's world position.
	/// </summary>
	public Vector3 f_GetPosMoney()
	{
		return moneyPos.position;
	}
}
