/*
 * Keeps this object alive across scene loads and, when isManager is set, loads scene 1.
 */
using UnityEngine;

public class C_StartManagerGoogle : MonoBehaviour 
{
	public bool isManager;
	
	void Awake()
	{
		DontDestroyOnLoad (this);
		if (isManager) 
		{
			Application.LoadLevel(1);
		}
	}
}
