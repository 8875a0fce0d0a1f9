/*
 * Wraps a scene object that can be picked up. It exposes the object's ID, position and GameObject,
 * shows or hides its sprite, eases it toward the mouse and snaps it to a given position. C_Loc2
 * matches the ID against the requested good, and for coins adds it to the till.
 */
using UnityEngine;

public class C_Part : MonoBehaviour 
{
	public int m_ID;
	bool m_SetInPlace;
	Vector3 m_startPos;
	Vector3 m_startScale;
        private Vector3 m_DestScale;
        
        public bool s_SetInPlace
        {
            get { return m_SetInPlace; }
            set { m_SetInPlace = value; }
        }
        
        public Vector3 s_DestScale
        {
            get { return m_DestScale; }
            set { m_DestScale = value; }
        }

	public void f_Start () 
	{
		
	}
	
	public Vector3 f_GetPos()
	{
		return gameObject.transform.position;
	}

	public GameObject f_GetGO()
	{
		return gameObject;
	}
	
	public int f_getID()
	{
		return m_ID;
	}

	public C_Part f_ScaleUp()
	{
		return this;
	}

	public void f_Move()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The Lerp factor deltaTime*10 closes about a sixth of the remaining gap per frame at 60
		// fps (1/60*10≈0.167), and z is kept unchanged.
		transform.position = Vector3.Lerp(transform.position , new Vector3(mousePos.x,mousePos.y,transform.position.z), Time.deltaTime * 10);
	}

	public void f_SetStartPos(Vector3 _pos)
	{
		gameObject.transform.position = _pos;
	}

	public void f_SpriteSwitch(bool b)
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = b;
	}
}
