/*
 * Holds the locale a language button stands for and returns it.
 */
using UnityEngine;

public class C_ButtLang : MonoBehaviour {

	public C_Enums.Local me_lang;

	public C_Enums.Local f_getlang()
	{
		return me_lang;
	}
}
