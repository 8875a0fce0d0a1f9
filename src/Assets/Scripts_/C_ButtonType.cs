/*
 * Shrinks a button while it is pressed and restores the scale cached in Start, returning the
 * button type for the caller to act on.
 */
using UnityEngine;

public class C_ButtonType : MonoBehaviour 
{
	public C_Enums.ButtonType me_ButtonType;

	Vector3 m_Scale;

	void Start()
	{
		m_Scale = transform.localScale;
	}

	public C_ButtonType f_StartScaleDown()
	{
		transform.localScale = new Vector3(0.9f, 0.9f,0);
		return this;
	}

	public C_Enums.ButtonType f_StartScaleUp()
	{
		transform.localScale = m_Scale;
		return me_ButtonType;
	}

}
