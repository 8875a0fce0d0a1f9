/*
 * Runs one shop round: it picks a customer and a requested good, plays the dialogue, lets the
 * player pick the good and drag coins into the till, then loads another scene. Start prepares
 * state and schedules c_Move. f_Click starts c_PutGoods when the right good is released.
 * f_SetCoinInKassa starts c_AfterKassaEnd when the till total equals the price. The coroutines
 * pace themselves on the length of C_Audio.ma_Audio.clip and wait on flags that C_Peppa sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Loc2 : MonoBehaviour 
{
	public C_Zatemnenie mc_Dark;
	public C_Kassa mc_Kassa;
	public C_Goods mc_Goods;
	public GameObject ms_Store;
	public GameObject ms_Warehouse;
	public GameObject ms_Kassa;
	public Animator ma_Peppa;
	public Animator ma_Goods;
	public Transform ms_DestCharPos;
	public SpriteRenderer ms_Goods;
	public List<Animator> ml_AnimatorChar = new List<Animator>();
	public List<C_Charester> ml_Char = new List<C_Charester>();
	public List<Sprite> ml_GoodsSprite = new List<Sprite>();
	private Animator ma_CurentAnimator;
	/// <summary>
	/// Both stay -1 until f_ChoiseCharester runs in Start, so indexing ml_Char or ml_GoodsSprite
	/// before that would fail.
	/// </summary>
	[HideInInspector]public int m_CurentChar = -1;
	[HideInInspector]public int m_CurentGoods = -1;
	private float m_PosXGoods;
	[HideInInspector]public bool m_Switch;
	[HideInInspector]public bool m_backPeppaHead;
	public C_Part mc_Part;
	public GameObject ms_Susi;
	public Transform ms_SusiDestPos;
	public SpriteRenderer msr_SusiRenderer;
	public Transform msr_SusiGoodsPos;
	/// <summary>
	/// Becomes true once the correct good is picked, and from then on further goods clicks are
	/// ignored.
	/// </summary>
	bool goodsChoisen;
	bool m_IsGoods;
	public Animator ma_Yashik;
	public  SpriteRenderer msr_num0;
	public SpriteRenderer msr_num1;
	public List<SpriteRenderer> ml_KasaNum = new List<SpriteRenderer>();
	public List<Sprite> ml_SpriteNum = new List<Sprite>();
	bool m_IsMoney;
	public Transform ms_moneyPos;
	public List<Transform> ml_moneyPos = new List<Transform>();
	/// <summary>
	/// Keyed by money part ID (1, 3 and 5). Each transform is where that coin returns after a drop,
	/// so a money part with another ID throws on release.
	/// </summary>
	public Dictionary<int,Transform> md_moneyPos = new Dictionary<int, Transform>();
	public Transform ms_KasaOpen;
	public Transform ms_KasaClose;

	/// <summary>
	/// coinsfull blocks further additions once the till reaches the price, and m_coins holds the
	/// price chosen in f_SetCoinCount.
	/// </summary>
	bool coinsfull;
	int m_coins;

	public AudioClip m_SisiNo;
	public AudioClip m_SusiNo1;
	public AudioClip m_CoinsErr;

	/// <summary>
	/// Coins can be picked up only while this is true: c_PutGoods sets it, and reaching the price
	/// clears it.
	/// </summary>
	bool m_iskasaOpen;
	bool m_isCoinFull;

	/// <summary>
	/// Per-locale lists of goods indices. f_LoadArtNum copies one of them into ml_A, and
	/// f_IsArticle checks membership there to choose article clip 0 or 1.
	/// </summary>
	public List<int> ml_SpaArt = new List<int>();
	public List<int> ml_SpaFra = new List<int>();
	public List<int> ml_SpaPort = new List<int>();
	public List<int> ml_A = new List<int>();

	public List<AudioClip> ml_PeppaArt = new List<AudioClip>();
	public List<AudioClip> ml_SusiArt = new List<AudioClip>();


	void Start()
	{
		ManagerGoogle.f_InterLoad();
		md_moneyPos.Add(1,ml_moneyPos[0]);
		md_moneyPos.Add(3,ml_moneyPos[1]);
		md_moneyPos.Add(5,ml_moneyPos[2]);
		// Order matters: f_ChoiseCharester sets m_CurentChar, which the next lines index, and
		// f_LoadArtNum fills ml_A before any article is chosen.
		f_ChoiseCharester();
		mc_Goods.f_SetGoods();
		f_LoadArtNum();

		C_Audio.f_LoadCharSound(ml_Char[m_CurentChar]);
		ml_Char[m_CurentChar].f_Start();
		f_peppaSusiArtLoad();

		mc_Dark.f_StarScene(0);

		Invoke("f_StartGame",1);

	}

	void Update()
	{
		f_Click();
	}

	void f_Click()
	{
		// A press casts a ray up to 50 units and uses the tag to decide what was grabbed. A good
		// can be grabbed only before the right one is chosen, and money only while the till is
		// open.
		if(Input.GetMouseButtonDown(0))
		{
			Ray tRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(tRay,out hit,50))
			{
				if(hit.collider.CompareTag("goods") && !goodsChoisen)
				{
					print("ggods");
					mc_Part = hit.collider.GetComponent<C_Part>().f_ScaleUp();
					m_IsGoods = true;
				}
				if(hit.collider.CompareTag("money") && m_iskasaOpen)
				{
					mc_Part = hit.collider.GetComponent<C_Part>().f_ScaleUp();
					mc_Part.f_SpriteSwitch(true);
					m_IsMoney = true;
				}
				if(hit.collider.CompareTag("but_menu"))
				{
					C_MainMenu.f_StartInter();
					Application.LoadLevel(1);
				}
			}
		}
		// Only money follows the mouse while the button is held; a good is judged on release.
		if(Input.GetMouseButton(0) && mc_Part!=null && m_IsMoney)
		{
			mc_Part.f_Move();
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(mc_Part != null && m_IsGoods)
			{
				// Releasing the requested good records its x for Susi's walk and starts
				// c_PutGoods. Any other good plays Susi's sad animation, which c_Zaplatka clears
				// 0.1 s later, and a refusal clip; in English that clip is picked at random from
				// two.
				if(mc_Part.f_getID() == m_CurentGoods && !goodsChoisen)	
				{
					m_PosXGoods = mc_Part.f_GetPos().x;
					goodsChoisen = true;
					m_IsGoods = false;
					f_SetGoodsSusi();
					f_PutGoods();
				}
				else
				{
					m_IsGoods = false;
					ms_Susi.GetComponent<Animator>().SetBool("pechal",true);
					StartCoroutine(c_Zaplatka());
					if(C_MainMenu.me_Locale != C_Enums.Local.ENG)	C_Audio.ma_Audio.PlayOneShot(m_SisiNo);
					else{
						int a = Random.Range(0,2);
						if(a == 0)
						{
							C_Audio.ma_Audio.PlayOneShot(m_SusiNo1);
						}
						else
						{
							C_Audio.ma_Audio.PlayOneShot(m_SisiNo);
						}
					}
				}
			}
			else if(mc_Part != null && m_IsMoney)
			{
				m_IsMoney = false;
				// A coin counts only if it is dropped within 2 units of the till's money position.
				// Either way it is hidden, sent back to its slot, and mc_Part is cleared.
				if(f_Distance(mc_Part.f_GetGO().transform.position,mc_Kassa.f_GetPosMoney()))
				{
					f_SetCoinInKassa(mc_Part.f_getID());
				}
				mc_Part.f_SpriteSwitch(false);
				mc_Part.f_SetStartPos(md_moneyPos[mc_Part.f_getID()].position);
				mc_Part = null;
			}
		}
	}

	void f_StartGame()
	{
		StartCoroutine(c_Move());
	}

	IEnumerator c_Move()
	{
		// The customer walks to ms_DestCharPos at 2 units per second, and the loop ends on an
		// exact x match.
		Transform charPos = ma_CurentAnimator.GetComponent<Transform>();

		ma_CurentAnimator.SetBool("comein",true);

		while(charPos.position.x != ms_DestCharPos.position.x)
		{
			charPos.position = Vector3.MoveTowards(charPos.position,ms_DestCharPos.position, Time.deltaTime * 2);
			yield return null;
		}

		ma_CurentAnimator.SetBool("comein",false);
		yield return new WaitForSeconds(1);

		ma_CurentAnimator.SetBool("speak",true);
		C_Audio.f_PlayComposit(ml_Char[m_CurentChar].md_CharVoise[C_Enums.CharVoises.iCan]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		f_PlayArticle();
		// f_PlayArticle plays nothing in Russian, so the extra wait is skipped.
		if(C_MainMenu.me_Locale !=  C_Enums.Local.RUS)
		{
			yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		}
		C_Audio.f_PlayComposit(ml_Char[m_CurentChar].md_Goods[(C_Enums.Goods)m_CurentGoods]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		ma_CurentAnimator.SetBool("speak",false);
		yield return new WaitForSeconds(2);
		print("пеппа говорит сюзи");
		ma_Peppa.SetBool("saySusi",true);
		// Blocks until C_Peppa.f_HeadMoveEnd sets m_backPeppaHead.
		while(!m_backPeppaHead)
		{
			yield return null;
		}
		C_Audio.f_PlaySound(C_Enums.Voises.PeppaWeareHave);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		f_PeppaArtSay();
		if(C_MainMenu.me_Locale !=  C_Enums.Local.RUS)
		{
			yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		}
		C_Audio.f_PlayComposit(C_Audio.md_PeppaGoods[(C_Enums.Goods)m_CurentGoods]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		ma_Peppa.SetBool("saySusi",false);
		yield return new WaitForSeconds(0.7f);
		// If the requested good is not in mc_Goods.ml_indexChoise, a random entry from that list
		// replaces it, and the shown sprite and Susi's lines follow the new index. f_Click
		// compares against m_CurentGoods, so the player must then pick the replacement.
		if(mc_Goods.ml_indexChoise.Contains(m_CurentGoods))
		{
			C_Audio.f_PlaySound(C_Enums.Voises.SusiYep);
			yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		}
		else
		{
			int rnd_1 = Random.Range(0,mc_Goods.ml_indexChoise.Count);
			m_CurentGoods = mc_Goods.ml_indexChoise[rnd_1];
			print("newGoods = " + m_CurentGoods);
			ms_Goods.sprite = ml_GoodsSprite[m_CurentGoods];
			C_Audio.f_PlaySound(C_Enums.Voises.SusiNoButhave);
			yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
			if(C_MainMenu.me_Locale !=  C_Enums.Local.RUS)
			{
				f_SusiArtSay();
				print("interval");
				yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
			}
			C_Audio.f_PlayComposit(C_Audio.md_SusiGoods[(C_Enums.Goods)m_CurentGoods]);
			yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);

		}

		while(!m_Switch && C_Audio.ma_Audio.isPlaying)		yield return null;
		// The loop above holds only while audio is playing and m_Switch is unset; then a
		// two-second pause comes before the fade from store to warehouse.
		yield return new WaitForSeconds(2);
		mc_Dark.f_zatemnenie(ms_Store,ms_Warehouse);
		yield return new WaitForSeconds(2);
	}

	bool f_isDest(Vector3 on, Vector3 two)
	{
		if(Mathf.Abs(on.x - two.x ) <= 0.1f)
		{
			return true;
		}
		return false;
	}

	public void f_PutGoods()
	{
		StartCoroutine(c_PutGoods());
	}

	IEnumerator c_PutGoods()
	{
		// Susi stops one unit left of the chosen good and keeps her target y and z; for a good at
		// x = 3 she walks to x = 2.
		Vector3 susiDestPos = new Vector3(m_PosXGoods -1,ms_SusiDestPos.position.y,ms_SusiDestPos.position.z);
		ms_Susi.GetComponent<Animator>().SetBool("move",true);
		while(!f_isDest(ms_Susi.transform.position,susiDestPos))
		{
			print(ms_Susi.transform.position.x + "<><>" + susiDestPos);
			ms_Susi.transform.position = Vector3.MoveTowards(ms_Susi.transform.position, susiDestPos,Time.deltaTime * 2); 
			yield return null;
		}
		ms_Susi.GetComponent<Animator>().SetBool("move",false);
		yield return new WaitForSeconds(1);
		Vector3 dest = msr_SusiGoodsPos.position;
		bool b = false;
		mc_Dark.ms_BoxColl.enabled = true;
		mc_Part.GetComponent<SpriteRenderer>().sortingOrder = 20;
		// The good flies to Susi's hand at 5 units per second. Under 4 units the throw animation
		// and sound fire once, guarded by b; under 1 unit the good is deactivated; under 0.2 the
		// loop ends.
		while(Vector3.Distance(mc_Part.f_GetGO().transform.position,dest) > 0.2f)
		{
			if(Vector3.Distance(mc_Part.f_GetGO().transform.position,dest) < 4 && !b)
			{
				b = true;
				f_SusiPitch();
				C_Audio.f_ClickPlayOneShot(C_Audio.ml_Sounds[2]);
			}
			if(Vector3.Distance(mc_Part.f_GetGO().transform.position,dest) < 1)
			{
				mc_Part.f_GetGO().SetActive(false);
			}
			mc_Part.f_GetGO().transform.position = Vector3.MoveTowards(mc_Part.f_GetGO().transform.position,dest,Time.deltaTime * 5);
			yield return null;
		}

		yield return new WaitForSeconds(0.7f);

		mc_Dark.f_zatemnenie(ms_Warehouse,ms_Store);

		mc_Dark.ms_BoxColl.enabled = false;

		yield return new WaitForSeconds(1.3f);

		ma_Goods.SetBool("PutGoods",true);
		C_Audio.f_ClickPlayOneShot(C_Audio.ml_Sounds[3]);
		yield return new WaitForSeconds(1);
		ma_CurentAnimator.SetBool("speak",true);
		C_Audio.f_PlayComposit(ml_Char[m_CurentChar].md_CharVoise[C_Enums.CharVoises.HowMauch]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		ma_CurentAnimator.SetBool("speak",false);

		yield return new WaitForSeconds(1.3f);
		// The price is chosen before the fade to the till, so the digit sprites and
		// md_Coins[m_coins] are ready when Peppa speaks.
		f_SetCoinCount();


		mc_Dark.f_zatemnenie(ms_Store,ms_Kassa);
		yield return new WaitForSeconds(1.5f);
	
		yield return new WaitForSeconds(0.5f);
		C_Audio.f_PlaySound(C_Enums.Voises.PeppaPay);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		C_Audio.f_PlayComposit(C_Audio.md_Coins[m_coins]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		C_Audio.f_PlaySound(C_Enums.Voises.PeppaCoins);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		C_Audio.f_ClickPlayOneShot(C_Audio.ml_Sounds[7]);
		mc_Kassa.f_Move(true,ms_KasaOpen.position);
		m_iskasaOpen = true;
		yield return null;
	}

	public void f_SusiPitch()
	{
		ms_Susi.GetComponent<Animator>().SetBool("brosok",true);
	}

	public void f_SetGoodsSusi()
	{
		msr_SusiRenderer.sprite = ml_GoodsSprite[m_CurentGoods];
	}

	void f_ChoiseCharester()
	{
		// Any sprite index can be the good. The customer is rerolled until it differs from
		// C_Audio.m_LASTCHAR, so the same one is not picked twice in a row, and the choice is
		// stored back for the next round.
		int rnd_goods = Random.Range(0,ml_GoodsSprite.Count);
		int rnd_char;
		do{
			 rnd_char = Random.Range(0,ml_AnimatorChar.Count);
		}while(rnd_char == C_Audio.m_LASTCHAR);

		m_CurentChar =rnd_char;
		C_Audio.m_LASTCHAR = m_CurentChar;
		m_CurentGoods =rnd_goods;
		print("CurentGoods=" + m_CurentGoods);
		ms_Goods.sprite = ml_GoodsSprite[rnd_goods];
		ma_CurentAnimator = ml_AnimatorChar[rnd_char];
	}

	void f_SetCoinCount()
	{
		int e1 = 0;
		int d1 = 0;
		int rnd = 0;
		// Integer Random.Range excludes the upper bound, so the price is 5 to 20 in Russian and 2
		// to 20 otherwise.
		if(C_MainMenu.me_Locale == C_Enums.Local.RUS)
		{
			rnd = Random.Range(5,21);
		}
		else
		{
			rnd = Random.Range(2,21);
		}
		m_coins = rnd;
		print(m_coins);
		// Splits the price into two digit sprites: 7 shows 0 and 7, and 14 gives e1 = 1 and d1 =
		// 4.
		if(rnd < 10)
		{
			msr_num1.sprite = ml_SpriteNum[0];
			msr_num0.sprite = ml_SpriteNum[rnd];
		}
		else if(rnd >= 10)
		{
			e1 = rnd/10;
			msr_num1.sprite = ml_SpriteNum[e1];
			d1 = rnd%10;
			msr_num0.sprite = ml_SpriteNum[d1];
		}

	}

	public void f_SetCoinInKassa(int countCoins)
	{
		// Reads the current total back from the two digit sprite names, tens then units: names 1
		// and 3 parse to 13. int.Parse throws if a name is not digits.
		int n = int.Parse(ml_KasaNum[1].sprite.name + ml_KasaNum[0].sprite.name);
		if(!coinsfull)
		{
			n+=countCoins;
		}
		// A total above the price plays the error clip and leaves the display unchanged. With
		// price 7 and total 5, a 3-coin makes 8 and is refused, while a 1-coin makes 6. Reaching
		// the price exactly closes the till and starts c_AfterKassaEnd once.
		if(n <= m_coins)
		{
			ml_KasaNum[0].sprite = ml_SpriteNum[n%10];
			ml_KasaNum[1].sprite = ml_SpriteNum[n/10];
			C_Audio.ma_Audio.PlayOneShot(C_Audio.md_Coins[n]);
			print(n);
			if(n==m_coins && !coinsfull)
			{
				coinsfull = true;
				m_iskasaOpen = false;
				StartCoroutine("c_AfterKassaEnd");
			}
		}
		else
		{
			C_Audio.ma_Audio.PlayOneShot(m_CoinsErr);
			print("OverCoins");
		}
	}

	bool f_Distance(Vector3 pos1, Vector3 _pos2)
	{
		print(Vector3.Distance(pos1,_pos2));
		if(Vector3.Distance(pos1,_pos2) < 2)	return true;
		return false;
	}

	void f_SetGoodsInChar()
	{
		ml_Char[m_CurentChar].f_SetGoods();
		ms_Goods.enabled = false;
	}

	IEnumerator c_AfterKassaEnd()
	{
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length + 0.5f);
		
		// Integer Random.Range(9, 11) yields 9 or 10, which is played as that Voises value.
		int rnd = Random.Range(9,11);
		C_Audio.f_PlaySound((C_Enums.Voises)rnd);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		mc_Kassa.f_Move(false,ms_KasaClose.position);
		f_SetGoodsInChar();
		yield return new WaitForSeconds(1);
		mc_Dark.f_zatemnenie(ms_Kassa,ms_Store);
		yield return new WaitForSeconds(0.7f);
		ma_CurentAnimator.SetBool("bye",true);
		C_Audio.f_PlayComposit(ml_Char[m_CurentChar].md_CharVoise[C_Enums.CharVoises.ThanksPeppa]);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);



		yield return new WaitForSeconds(0.7f);
		ma_Peppa.SetBool("say",true);
		C_Audio.f_PlaySound(C_Enums.Voises.peppaNext);
		yield return new WaitForSeconds(C_Audio.ma_Audio.clip.length);
		ma_Peppa.SetBool("say",false);

		yield return new WaitForSeconds(1);

		f_Restart();
		yield return null;
	}

	void f_PlayArticle()
	{
		if(C_MainMenu.me_Locale != C_Enums.Local.RUS)
		{
			if(C_MainMenu.me_Locale == C_Enums.Local.ENG)
			{
				C_Audio.f_PlayComposit(ml_Char[m_CurentChar].ml_Article[0]);
			}
			else
			{
				C_Audio.f_PlayComposit(ml_Char[m_CurentChar].ml_Article[f_IsArticle()]);
			}
		}
	}

	int f_IsArticle()
	{
		// Goods listed in ml_A take article clip 0, and all others take clip 1. For ENG and RUS,
		// f_LoadArtNum copies nothing, so ml_A keeps its inspector contents.
		if(ml_A.Contains(m_CurentGoods))	return 0;
		else return 1;
	}

	void f_LoadArtNum()
	{
		if(C_MainMenu.me_Locale == C_Enums.Local.FRA)
		{
			ml_A = new List<int>(ml_SpaFra);
		}
		else if(C_MainMenu.me_Locale == C_Enums.Local.PORT)
		{
			ml_A = new List<int>(ml_SpaPort);
		}
		else if(C_MainMenu.me_Locale == C_Enums.Local.ISP)
		{
			ml_A = new List<int>(ml_SpaArt);
		}
	}

	void f_peppaSusiArtLoad()
	{
		// Clips load from Resources folders named after the locale, such as FRA/art/peppa. The
		// loop indexes susi by peppa's length, so the susi folder needs at least as many clips.
		AudioClip[] peppa =  Resources.LoadAll<AudioClip>(C_MainMenu.me_Locale.ToString()+ "/art/peppa");
		AudioClip[] susi =  Resources.LoadAll<AudioClip>(C_MainMenu.me_Locale.ToString() + "/art/susi");
		print(peppa.Length);
		print(susi.Length);
		for(int i = 0;i<peppa.Length;i++)
		{
			ml_PeppaArt.Add(peppa[i]);
			ml_SusiArt.Add(susi[i]);
		}
	}

	void f_PeppaArtSay()
	{
		if(C_MainMenu.me_Locale != C_Enums.Local.RUS)
		{
			if(C_MainMenu.me_Locale == C_Enums.Local.ENG)
			{
				C_Audio.f_PlayComposit(ml_PeppaArt[0]);
			}
			else
			{
				C_Audio.f_PlayComposit(ml_PeppaArt[f_IsArticle()]);
			}		
		}
	}

	void f_SusiArtSay()
	{
		if(C_MainMenu.me_Locale != C_Enums.Local.RUS)
		{
			if(C_MainMenu.me_Locale == C_Enums.Local.ENG)
			{
				C_Audio.f_PlayComposit(ml_SusiArt[0]);
			}
			else
			{
				C_Audio.f_PlayComposit(ml_SusiArt[f_IsArticle()]);
			}
		}
	}

	void f_Restart()
	{
		C_MainMenu.f_StartInter();
		Application.LoadLevel(3);
	}

	IEnumerator c_Zaplatka()
	{
		// Clears the sad flag after 0.1 s so the next wrong pick can set it again.
		yield return new WaitForSeconds(0.1f);
		ms_Susi.GetComponent<Animator>().SetBool("pechal",false);
	}

}
