/*
 * Moves this object to a screen edge on Start, measured from the world point of the screen's
 * bottom-left corner.
 */
using UnityEngine;

public class c_border : MonoBehaviour 
{
	public enum borderSide {left, right, center, leftOffScene, rightOffScene};
	public borderSide me_side;
	
	public GameObject delta;
	
	private float deltaX;
	
	private float m_left;
	private float m_right;

	void Start () 
	{
		Vector3 cam = Camera.main.ScreenToWorldPoint (Vector3.zero);
		m_left = Camera.main.ScreenToWorldPoint (Vector3.zero).x;
		// Mirrors the left edge, so it equals the right edge only when the camera is centered on x
		// = 0.
		m_right = -m_left;
		// deltaX is the horizontal gap to the delta object and pushes off-scene sides beyond the
		// edge; e.g. a left edge of -5 and a gap of 2 put leftOffScene at -7.
		deltaX = Mathf.Abs (gameObject.transform.position.x - delta.transform.position.x);
		switch (me_side)
		{
		case borderSide.left:
			this.transform.position = new Vector3 (cam.x, this.transform.position.y, this.transform.position.z);
			break;
		// Every side except left first goes to the mirrored edge; center, leftOffScene and
		// rightOffScene are then overwritten below.
		default:
			this.transform.position = new Vector3 (cam.x * -1, this.transform.position.y, this.transform.position.z);
			break;
		}
		
		if(me_side == borderSide.center)
		{
			this.transform.position = new Vector3(cam.x, cam.y, this.transform.position.z);
		}
		if (me_side == borderSide.leftOffScene) 
		{
			this.transform.position = new Vector3(m_left - deltaX, this.transform.position.y, this.transform.position.z);
		}
		if (me_side == borderSide.rightOffScene) 
		{
			this.transform.position = new Vector3(m_right + deltaX, this.transform.position.y, this.transform.position.z);
		}
	}
}
