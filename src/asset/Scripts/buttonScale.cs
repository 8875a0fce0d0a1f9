/*
 * Scales a button down while pressed and back to 1 on release.
 */
using UnityEngine;
using System.Collections;

public class buttonScale : MonoBehaviour {

	void Start () {
		this.transform.localScale = new Vector3(1f,1f,1f);
	}


	IEnumerator presScele()
	{
		
		this.transform.localScale = new Vector3(0.93f,0.93f,1f);
		yield return new WaitForSeconds(0.13f);
		this.transform.localScale = new Vector3 (1f, 1f, 1f);
	}


	public void buttonClick()
	{
		// Starts presScele by name, giving a brief 0.13 s press pulse.
		StartCoroutine ("presScele");
	}

	/// <summary>
	/// Returns itself so a caller can keep the reference and call f_buttonUp on release.
	/// </summary>
	public buttonScale f_ButtonDown()
	{
		this.transform.localScale = new Vector3(0.93f,0.93f,0.93f);
		return this;
	}
	public void f_buttonUp()
	{
		this.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
}
