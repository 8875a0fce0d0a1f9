/*
 * Enums nested in a MonoBehaviour. Goods, Voises and CharVoises values are cast from clip indices,
 * so their declaration order must match the order in which clips load. Local names become resource
 * folder prefixes through ToString.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour 
{
	public enum Goods
	{
		orange,
		apple,
		ball,
		banana,
		car,
		crown,
		cucumber,
		dinosaur,
		drum,
		horse,
		jokeBox,
		kettle,
		lemon,
		pineapple,
		plane,
		ship,
		spagetti,
		teddybear,
		tomato,
		rocket
	}
	public enum Voises
	{
		GazelSay,
		SusiSay1_0,
		PeppaSay1_0,
		SysiSay1_1,
		PeppaWeareHave,
		SusiNoButhave,
		SusiYep,
		PeppaPay,
		PeppaCoins,
		PeppaThanks0,
		PeppaThanks1,
		peppaNext
	}
	public enum CharVoises
	{
		iCan,
		HowMauch,
		ThanksPeppa
	}
	public enum Local
	{
		ENG,
		ISP,
		ITAL,
		GER,
		POL,
		PORT,
		RUS,
		FRA,
		GRES,
		CHI,
		CHE,
		DAU,
		none
	}
	public enum ButtonType
	{
		eEmpty,
		ePlay,
		ePSV,
		eRate,
		eMoney,
		eMenu,
		eBack,
		eSound,
		eOBTAVEL,
	}
}
