using UnityEngine;

// References holder: the scene fills its fields.
public class pMenuRefs : MonoBehaviour
{
	public UILabel userName;
	public UILabel userLevel;
	public GameObject fbLoginBtn;
	public GameObject profileGroup;
	public GameObject likeFbBanner;
	public GameObject rateUsBanner;
	public GameObject labBanner;
	public UILabel labBannerText;
}
