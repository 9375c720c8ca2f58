/*
 * Gathers in one component the table objects, coin and token prefabs, prize prefabs, effects and
 * power objects that other code reads through its public fields. It has no methods, so each
 * reference is only what the scene assigned, and a field left unassigned reads as null.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pInactiveReferences : MonoBehaviour
{
	public GameObject dozer;
	public Material mat_regular_coin;
	public Material mat_red_coin;
	public GameObject cam;
	public GameObject collectZone;
	public GameObject deadZone;
	public GameObject portalCollectZone;
	public GameObject quakePlate;
	public GameObject quakePresence;
	public GameObject zombieHelper;
	public GameObject PrizeBox;
	// coins and tokens
	public GameObject coinSmall;
	public GameObject coin25;
	public GameObject potion;
	public GameObject spinToken;
	public GameObject coinTypeBonus;
	public GameObject coinTypeXP;
	public GameObject coinTypeMagnet;
	public GameObject coinTypeKarma;
	public GameObject coinTypeBlitz;
	public GameObject coinTypeComet;
	public GameObject coinTypeSidePortal;
	public GameObject coinTypePrize;
	public GameObject coinTypePremium;
	public GameObject coinTypeJoker;
	public GameObject coinTypeBurnt;
	public GameObject eventPrefab;
	// prizes, one a colour
	public GameObject[] prizeOne = new GameObject[3];
	public GameObject[] prizeTwo = new GameObject[3];
	public GameObject[] prizeThree = new GameObject[3];
	public GameObject[] prizeFour = new GameObject[3];
	public GameObject[] prizeFive = new GameObject[3];
	public GameObject[] prizeSix = new GameObject[3];
	public GameObject[] prizeSeven = new GameObject[3];
	public GameObject[] prizeEight = new GameObject[3];
	public GameObject[] prizeNine = new GameObject[3];
	public GameObject[] prizeTen = new GameObject[3];
	// effects
	public GameObject pfx_special_spawn;
	public GameObject pfx_prizeSpawn;
	public GameObject pfx_prizeCollect;
	public GameObject pfx_karma_glow;
	public GameObject pfx_karmaShine;
	public GameObject pfx_groundImpact;
	public GameObject pfx_portal;
	public GameObject portalCoinFirWork;
	public GameObject eventParticals;
	// powers
	public GameObject dozerGlow;
	public GameObject dozerGlow1;
	public GameObject dozerGlow2;
	public GameObject fence;
	public GameObject tornado;
	public GameObject spirtLevel1;
	public GameObject spirtLevel2;
	public GameObject spirtLevel3;
	public GameObject cometFall;
	/// <summary>
	/// There are three shield objects and one wall per side. Because they are separate fields
	/// rather than an array, code that picks a shield by number must keep within 1 to 3 itself.
	/// </summary>
	public GameObject shieldLeft1;
	public GameObject shieldLeft2;
	public GameObject shieldLeft3;
	public GameObject shieldRight1;
	public GameObject shieldRight2;
	public GameObject shieldRight3;
	public GameObject shieldLeftWall;
	public GameObject shieldRightWall;
	public GameObject cannonMissile;
	public GameObject cannonCoinFireEffect;
	public GameObject cannonLeftSource;
	public GameObject cannonRightSource;
	public GameObject cannonLeftMax;
	public GameObject cannonRightMax;
	public GameObject cannonMid;
	public GameObject cannonLeftMesh;
	public GameObject cannonRightMesh;
	public GameObject cannonFlareL1;
	public GameObject cannonFlareL2;
	public GameObject cannonFlareL3;
	public GameObject cannonFlareR1;
	public GameObject cannonFlareR2;
	public GameObject cannonFlareR3;
}
