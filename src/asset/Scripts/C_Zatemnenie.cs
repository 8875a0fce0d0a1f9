/*
 * Fades a full-screen sprite's alpha to cover scene changes. It provides a crossfade that swaps
 * two GameObjects at full darkness, a fade-in at scene start, and a fade-out that loads a scene.
 * alfa is the alpha change per second, so alfa = 2 takes about half a second each way. The
 * optional box collider is enabled while the screen is covered.
 */
using UnityEngine;
using System.Collections;

public class C_Zatemnenie : MonoBehaviour 
{
	public SpriteRenderer msr_spriterend;
	public float alfa;
	public BoxCollider ms_BoxColl;
	public static bool darkEnd = false;
	
	public void f_zatemnenie(GameObject _curent, GameObject _destination)
	{
		StartCoroutine(_zatemnenie(_curent, _destination));
	}
	/// <summary>
	/// darkEnd is static; it is set false at the start and true only after the fade back ends, and
	/// C_Loc1 polls it.
	/// </summary>
	private IEnumerator _zatemnenie(params object[]arg)
	{
		
		GameObject _gmo1 = (GameObject)arg[0];
		GameObject _gmo2 = (GameObject) arg[1];
		darkEnd = false;
		if (ms_BoxColl != null) {
			ms_BoxColl.enabled = true;
		}
		while (msr_spriterend.color.a <= 1) 
		{		
			msr_spriterend.color += new Color (0, 0, 0, alfa * Time.deltaTime);
			yield return null;
		}
		_gmo1.SetActive(false);
		_gmo2.SetActive(true);
		yield return null;
		while (msr_spriterend.color.a >= 0) 
		{
			msr_spriterend.color += new Color (0, 0, 0, -alfa * Time.deltaTime);
			yield return null;
		}
		if (ms_BoxColl != null) {
			ms_BoxColl.enabled = false;
		}
		darkEnd = true;
	}
	public void f_SetBoxCollOn(bool b)
	{
		ms_BoxColl.enabled = b;
	}
	public void f_StarScene(float a)
	{
		StartCoroutine(c_StartScene(a));
	}
	IEnumerator c_StartScene(float a)
	{	
		if (ms_BoxColl != null) {
			ms_BoxColl.enabled = false;
		}
		// Fades down until alpha drops below a, so a partial value leaves the sprite
		// semi-transparent.
		while (msr_spriterend.color.a >= a) 
		{
			msr_spriterend.color += new Color (0, 0, 0, -alfa * Time.deltaTime);
			yield return null;
		}

	}
	public void f_EndLvl(int index)
	{
		StartCoroutine(c_EndScene(index));
	}
	IEnumerator c_EndScene(int index)
	{
		while (msr_spriterend.color.a <= 1) 
		{		
			msr_spriterend.color += new Color (0, 0, 0, alfa * Time.deltaTime);
			yield return null;
		}
		Application.LoadLevel(index);
	}
}
