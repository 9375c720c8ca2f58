using UnityEngine;
using DebugUtility; //c2
public class cInput : MonoBehaviour {

    public Camera inputCamera;
    public GameObject coinPrefab;
    // Use this for initialization
    void Start () {
        // Makes this object NGUI's fall-through target, so taps that hit no UI widget reach
        // OnClick.
        UICamera.fallThrough = gameObject;
    }


    private void OnClick()
    {
        // Coin drops happen only from the main menu screen.
        if (cUI.activeId != cUI.UI.mainMenu)
            return;

        RaycastHit hit;
        Ray ray;
        // Only layer 10 is hit, up to 100 units from the camera.
        int mask = (1 << 10);
        ray = inputCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100f, mask))
        {
            if (hit.collider.tag == "dropZone" || hit.collider.tag == "dropZonePlate" || hit.collider.tag == "smallCoin")
            {
                // if small coin is touched directly, it should be treated as a drop zone wall.
                Vector3 loc = hit.point;
                if (hit.collider.tag == "smallCoin")
                {
                    // A small coin counts as a drop wall only near the front; hits with z above
                    // -1.7 are ignored.
                    if (loc.z > -1.7f)
                        return;
                }
                if (hit.collider.tag == "dropZonePlate")
                {
                    loc.y = gSimulation.dropY;
                }
                else
                {
                    loc.y += gSimulation.dropThumbOffsetY;      // for a touch screen offset the drop up y because you thumb or finger will obstruct the drop zone.
                }
                // c2 restrict dropping past the safe zone...on the back wall.
                if (loc.z > gSimulation.dropMaxZ)
                {
                    // on phones allow a bit of overdrag past the back wall. than clamp.
                    if (loc.z > gSimulation.dropMaxZ + gSimulation.dropZAllowedOffset)
                    {
                        // A tap past dropMaxZ plus dropZAllowedOffset is ignored, and one within
                        // that margin is clamped to dropMaxZ.
                        return;
                    }
                    else
                    {
                        loc.z = gSimulation.dropMaxZ;
                    }
                }
                // The hint is cleared before the limiter and coin checks, so it goes away even
                // when the drop is refused.
                cHud.DisableTapHere();

                // no limiters, allow a shake
                if (gSimulation.limiterCount == 0)
                {
                    cHud.BuzzLimiter();
                    return;
                }

                // no coins, show the coinshop button
                if (cMasterPrefs.Instance.Coins <= 0)
                {
                    cHud.BuzzCoinShop();

                    // only show notification if the player has something for coins. limiter count should be well off near 0;
                    if (gSimulation.limiterCount >= cBanker.MaxLimiters)
                    {
                        cHudDialogs.ShowNeedCoinsDialog();
                    }
                    return;
                }
                if (loc.z < gSimulation.dropMinZ)
                {
                    loc.z = gSimulation.dropMinZ;
                }
                if (loc.x < gSimulation.dropMinX)
                {
                    loc.x = gSimulation.dropMinX;
                }
                if (loc.x > gSimulation.dropMaxX)
                {
                    loc.x = gSimulation.dropMaxX;
                }
                // The thumb offset is applied only when z stays above dropMinZ; otherwise the
                // clamped z is kept.
                if (loc.z - gSimulation.dropThumbOffset > gSimulation.dropMinZ)
                {
                    loc.z -= gSimulation.dropThumbOffset;
                }
                cSpawner.DropTapCoin( loc);
            }
        }
    }
}
