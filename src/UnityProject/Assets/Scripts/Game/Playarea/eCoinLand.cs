using UnityEngine;

using DebugUtility;

/// <summary>
/// Picks a landing sound from where the first contact happens, then removes itself.
/// </summary>
public class eCoinLand : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {

        // Collisions are ignored without pCoinState or once this coin's sound is done.
        pCoinState coinScript = gameObject.GetComponent<pCoinState>();
        if (coinScript == null || !coinScript.canPlaySound)
        {
            return;
        }
        
        //update the actual coinScript bool and control is sound playing there
        bool playSound = false;
        // Only the first contact point is checked, and y above 0 counts as high.
        if (collision.contacts[0].point.y > 0)
        {
            playSound = true;
        }

        // A high contact arms the long drop and the next low one plays it. A low contact with
        // nothing armed plays the short drop.
        if (playSound && !coinScript.playLongDropSound)
        {
            //play the pre drop to stack coins
            cAudio.PlaySound(cAudio.Sound.preDrop);
            coinScript.playLongDropSound = true;
        }
        else if (!playSound && coinScript.playLongDropSound)
        {
            //play the long drop
            cAudio.PlaySound(cAudio.Sound.coinDropLong);
            coinScript.canPlaySound = false;
            Destroy(gameObject.GetComponent<eCoinLand>());
        }
        else if(!playSound)
        {
            //play the short drop
            cAudio.PlaySound(cAudio.Sound.coinDropShort);
            coinScript.canPlaySound = false;
            Destroy(gameObject.GetComponent<eCoinLand>());
        }

    }
}
