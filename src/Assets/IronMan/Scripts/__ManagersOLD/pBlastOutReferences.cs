/*
 * Holds scene objects for coin and reward kinds, most as a container paired with a counter object:
 * bonus, XP, karma, prize, premium, blitz, joker, portal and comet coins, potions, spin tokens and
 * prizes won.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pBlastOutReferences : MonoBehaviour
{
	/// <summary>
	/// This container groups the single, double and triple coin objects below, which have no
	/// counters.
	/// </summary>
	public GameObject boCoinUpContainer;
	public GameObject boCoin;
	public GameObject boDoubleCoin;
	public GameObject boTripeCoin;
	public GameObject boBonusCoinContainer;
	public GameObject boBonusCoinCounter;
	public GameObject boXPCoinContainer;
	public GameObject boXPCoinCounter;
	/// <summary>
	/// Coins25Container has no counter paired with it, unlike most containers here.
	/// </summary>
	public GameObject Coins25Container;
	public GameObject potionContainer;
	public GameObject potionCounter;
	public GameObject boKarmaCoinContainer;
	public GameObject boKarmaCoinCounter;
	public GameObject boPrizeCoinContainer;
	public GameObject boPrizeCoinCounter;
	public GameObject boPremiumCoinContainer;
	public GameObject boPremiumCoinCounter;
	public GameObject boBlitzCoinContainer;
	public GameObject boBlitzCoinCounter;
	public GameObject boJokerCoinContainer;
	public GameObject boJokerCoinCounter;
	public GameObject boPortalCoinContainer;
	public GameObject boPortalCoinCounter;
	public GameObject boCometCoinContainer;
	public GameObject boCometCoinCounter;
	public GameObject boSpinTokenContainer;
	public GameObject boSpinTokenCounter;
	public GameObject boPrizeWonContainer;
	public GameObject boPrizeWonCounter;
}
