/*
 * Fills each spawn position with a randomly chosen, not yet used goods prefab, parented under
 * ms_goodsparent.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Goods : MonoBehaviour 
{
	public Transform ms_goodsparent;
	public List <GameObject> ml_GoodsPref = new List<GameObject> ();
	public List <Transform> ml_GoodsPos = new List<Transform>();
	public List<int> ml_indexChoise = new List<int> ();
	
	/// <summary>
	/// Used indices accumulate in ml_indexChoise across calls, so the retry loop needs at least as
	/// many prefabs as positions plus earlier picks. The first random pick is kept as-is only when
	/// the list is empty.
	/// </summary>
	public void f_SetGoods()
	{
		int pos = 0;
		int i = 0;
		i = Random.Range (0, ml_GoodsPref.Count);
		do {
			if(ml_indexChoise.Count != 0)
			{
				do
				{
					i = Random.Range (0, ml_GoodsPref.Count);
				}while (ml_indexChoise.Contains (i));
			}
			ml_indexChoise.Add(i);
			GameObject gc = Instantiate (ml_GoodsPref [i], ml_GoodsPos [pos].position, Quaternion.identity) as GameObject;
			gc.transform.parent = ms_goodsparent;
			pos++;
		} while(pos < ml_GoodsPos.Count);
		print("пулОбъектов " + ml_indexChoise.Count);
	}
}
