// The shop tab its camera snaps to (an index into pUIShopReferences.tabTitles); none: no snap pending.
public enum ShopCameraSnapTabs
{
	none = -1,
	snapBucks = 1,
	snapGoldBar = 2,
}
