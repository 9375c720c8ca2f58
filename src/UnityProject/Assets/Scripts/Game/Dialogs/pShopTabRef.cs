using UnityEngine;

// References holder: the scene fills its fields.
public class pShopTabRef : MonoBehaviour
{
	public float price;
	public int Qunatity;
	public bool isSaleEnabled;
	public UILabel priceLbl;
	public UILabel percentageExtraLabel;
	public GameObject cutPrice;
	public GameObject saleBanner;
	public eBuyShopItem buyBtnValues;
}
