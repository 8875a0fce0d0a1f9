/*
 * Counts launches in PlayerPrefs and, on quit, either shows a rate prompt or ends the session and
 * quits. f_Start sets localized label text, picks a prompt clip and increments the launch count.
 * f_ShowAtempt shows the prompt only when the count is exactly 2 and the rate button key was not
 * marked. While the prompt is shown, Update raycasts mouse clicks against tagged buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_RateUs : MonoBehaviour {
	[HideInInspector]
	public const string k_Rate = "RateUs";
	public const string k_RateButton = "RateButton";

	AudioClip ml_curent;
	Ray m_ray;
	RaycastHit m_RayCastHit;

	public BoxCollider m_BoxCollBlock;
	public SpriteRenderer msr_Mgla;
	public GameObject ms_RateUs;

	public TextMesh mt_Label0;
	public TextMesh mt_Label1;

	public List<AudioClip> ml_Rate = new List<AudioClip>();
	public List<BoxCollider> ml_buttonList = new List<BoxCollider>();
	buttonScale mc_ButtonScale;
	bool m_buttonRateIsPress;

	public void f_Start()
	{
		f_setTheLabel();
		f_setStartRate();
	}
	void Update () 
	{
		f_Click();
	}

	/// <summary>
	/// A press on a tagged collider within 50 units scales the button down and keeps its
	/// buttonScale, so the next mouse release can restore it. Rate_Exit also ends the tracked
	/// session and calls ManagerGoogle.f_InterQuit with a stored PlayerPrefs int.
	/// </summary>
	void f_Click()
	{
		if (Input.GetMouseButtonDown (0)) {
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(m_ray, out m_RayCastHit, 50))
			{

				if (m_RayCastHit.collider.CompareTag("Rate_Ok")) 
				{
					mc_ButtonScale = m_RayCastHit.collider.GetComponent<buttonScale> ().f_ButtonDown ();
					m_buttonRateIsPress = true;
					Application.OpenURL("market://details?id=com.talvelin.babyshopingfree");
				}
				if (m_RayCastHit.collider.CompareTag("Rate_Exit")) 
				{
					mc_ButtonScale = m_RayCastHit.collider.GetComponent<buttonScale> ().f_ButtonDown ();
					m_buttonRateIsPress = true;
					GAB.f_Track_Session (false);
					ManagerGoogle.f_InterQuit (PlayerPrefs.GetInt("admob"));
				}
			}
		}
		if (Input.GetMouseButtonUp (0) && m_buttonRateIsPress)
		{
				mc_ButtonScale.f_buttonUp ();
				m_buttonRateIsPress = false;
		}
	}

	/// <summary>
	/// Each locale sets both labels and an index into ml_Rate; ml_Rate needs at least five clips
	/// because ISP uses index 4. Locales not listed, such as none, leave the labels and ml_curent
	/// unchanged.
	/// </summary>
	private void f_setTheLabel()
	{	
		if (C_MainMenu.me_Locale == C_Enums.Local.RUS) 
		{
			mt_Label0.text = "Тебе Понравилась игра?!";
			mt_Label1.text = "Оцени её!!!";
			ml_curent = ml_Rate[3];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.ENG) 
		{
			mt_Label0.text = "Did you like the game?!";
			mt_Label1.text = "Please, rate it!!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.CHE) 
		{
			mt_Label0.text = "Líbila se vám hra ?!";
			mt_Label1.text = "Prosím, hodnotit ji !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.CHI) 
		{
			print ("chi");
			mt_Label0.text = "你喜歡的遊戲？!";
			mt_Label1.text = "請評分！";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.DAU) 
		{
			mt_Label0.text = "Kunne du lide spillet ?!";
			mt_Label1.text = "Please, bedømme det !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.FRA) 
		{
			mt_Label0.text = "Avez-vous aimé le jeu ?!";
			mt_Label1.text = "Se il vous plaît, noter !!!";
			ml_curent = ml_Rate[1];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.GER) 
		{
			mt_Label0.text = "Hat Dir das Spiel ?!";
			mt_Label1.text = "Bitte bewerten Sie es !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.GRES) 
		{
			mt_Label0.text = "Μήπως σας αρέσει το παιχνίδι ?!";
			mt_Label1.text = "Παρακαλώ, να το αξιολογήσουν !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.ISP) 
		{
			mt_Label0.text = "¿Te gustó el juego ?!";
			mt_Label1.text = "Por favor, clasificaría !!!!!!";
			ml_curent = ml_Rate[4];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.ITAL) 
		{
			mt_Label0.text = "Ti è piaciuto il gioco ?!";
			mt_Label1.text = "Per favore, vota it !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.POL) 
		{
			mt_Label0.text = "Czy lubisz gry ?!";
			mt_Label1.text = "Proszę, oceń go !!!";
			ml_curent = ml_Rate[0];
			return;
		}
		if (C_MainMenu.me_Locale == C_Enums.Local.PORT) 
		{
			mt_Label0.text = "Você gostou do jogo ?!";
			mt_Label1.text = "Por favor, avaliá-lo !!!";
			ml_curent = ml_Rate[2];
			return;
		}
	}
	/// <summary>
	/// Buttons stay disabled and the blocking collider stays on while the panel slides to y = 0 at
	/// 10 units per second and the mist alpha rises by 0.5 per second. MoveTowards lands exactly on
	/// the target, so the equality test ends the loop. With false, the buttons are re-enabled at
	/// once.
	/// </summary>
	IEnumerator _Mgla(bool _MglaSwich)
	{
		f_setTheLabel ();
		GetComponent<AudioSource> ().PlayOneShot (ml_curent);
		ml_buttonList[0].enabled = false;
		ml_buttonList[1].enabled = false;
		m_BoxCollBlock.enabled = true;
		if (_MglaSwich) {
			while (ms_RateUs.transform.position.y != 0) {
				msr_Mgla.color += new Color (0, 0, 0, 1 * Time.deltaTime * 0.5f);
				ms_RateUs.transform.position = Vector3.MoveTowards (ms_RateUs.transform.position, new Vector3 (0, 0, ms_RateUs.transform.position.z), Time.deltaTime * 10);	
				yield return null;
			}
		}
		ml_buttonList[0].enabled = true;
		ml_buttonList[1].enabled = true;
	}

	/// <summary>
	/// A missing key reads as -1 and is reset to 0, then the count is incremented: the first launch
	/// stores 1 and the second stores 2.
	/// </summary>
	public static void f_setStartRate()
	{
		if(f_GetKey(k_Rate) < 0)
		{
			f_SetKey(k_Rate, 0);
		}
		if(f_GetKey(k_Rate) >= 0)
		{
			int _value = 0;
			_value = f_GetKey(k_Rate);
			_value++;
			f_SetKey(k_Rate, _value);
		}
	}
	public static void f_IsWillRate()
	{
		// The 666 marker suppresses the prompt in f_ShowAtempt.
		f_SetKey(k_RateButton, 666);
	}
	public void f_ShowAtempt()
	{
		print (f_GetKey (k_Rate));
		if (f_GetKey (k_Rate) == 2 && f_GetKey (k_RateButton) != 666) 
		{
			print("show");
			ms_RateUs.GetComponent<C_RateUs>().enabled = true;
			StartCoroutine(_Mgla (true));
		}
		else
		{
			GAB.f_Track_Session(false);
			Application.Quit();
		}
	}
	public static int f_SetKey(string _key, int _value)
	{
		PlayerPrefs.SetInt(_key, _value);
		return _value;
	}	
	/// <summary>
	/// Returns -1 when the key is absent, which f_setStartRate treats as a first launch.
	/// </summary>
	public static int f_GetKey(string _key)
	{
		if (PlayerPrefs.HasKey (_key))
		{	
			return PlayerPrefs.GetInt (_key);
		}
		return -1;
	}
}
