/*
 * Spins one of three slot reels made of five sprite objects and stops it with the winning object
 * centred. Start reads the reel index from the last character of the tag and stores WinningPrize
 * in the matching cSlot.prizeSlot field. StartSpin sets the speed and duration that FixedUpdate
 * uses to scroll the objects down, wrapping each one to the top and loading the next sprite name
 * from cSlot.reelsList. When time runs out, AdjustStopPosition lays the objects out around the
 * target and a short bounce plays. GiveReward then lets only the Reel3 object call
 * cSlot.GiveSpinReward.
 */
using UnityEngine;
using System.Collections;
using DebugUtility;

public class eRotateReel : MonoBehaviour
{

    private const int positionDiffrence = 1800;

    private const int prizePosDiffrence = 90;
    /// <summary>
    /// Length of the stop bounce, with half spent moving down and half moving up; GiveReward also
    /// waits this long before paying out.
    /// </summary>
    private const float jerkTime = 0.5f;
    private int speed;
    private float startTime;
    private Vector3 stopPos = Vector3.zero;
    private bool IsSpining, isWrapped;
    private float spinSpeed;

    public GameObject WinningPrize;
    private float spinTime;
    private float jerkSpeed = 4;
    /// <summary>
    /// Index in reelsList of the last sprite loaded; UpdateSprite wraps it from 19 back to 0.
    /// </summary>
    private int lastSpriteIndex = 3;


    #region SoundVariables
    public GameObject reelRotatingSound;
    private GameObject sound;

    #endregion

    private bool playStopJerk;
    private float jerkStartTime;

    public GameObject[] reelObjects;
    /// <summary>
    /// Zero-based reel number derived from the tag in Start.
    /// </summary>
    private int reelIndex = 0;
    private string[] myReel;
    // Use this for initialization
    void Start()
    {
        // The tag must end in a digit; for example, "Reel2" gives 2 and then index 1. A non-digit
        // ending throws FormatException.
        reelIndex = int.Parse(this.gameObject.tag.Substring(this.gameObject.tag.Length - 1));
        reelIndex--;
        // Any index other than 0 or 1 registers in prizeSlot3.
        if (reelIndex == 0) cSlot.prizeSlot1 = WinningPrize;
        else if (reelIndex == 1) cSlot.prizeSlot2 = WinningPrize;
        else cSlot.prizeSlot3 = WinningPrize;
    }

    private string[] GetReel(int value)
    {
        return cSlot.reelsList[value];
    }


    public void SetStartSprites()
    {
        // The offset runs from 0 to 14, so with five objects the highest entry read is 18, inside
        // the 0 to 19 range that UpdateSprite cycles.
        int rndSeed = Random.Range(0, 15);
        for (int i = 0; i < reelObjects.Length; i++)
        {
            reelObjects[i].GetComponent<UISprite>().spriteName = cSlot.reelsList[reelIndex][rndSeed + i];
            reelObjects[i].GetComponent<UISprite>().MakePixelPerfect();
            // The value left after the loop is the last object's index, so wrapping continues the
            // strip from there.
            lastSpriteIndex = rndSeed + i;
        }
    }

    /// <summary>
    /// Starts the spin.
    /// </summary>
    /// <param name="speed">Speed.</param>
    /// <param name="time">Time.</param>
    public void StartSpin(float speed, float time)
    {
        // The reel only starts moving on the next FixedUpdate; Start must have run so that
        // reelIndex is valid.
        startTime = Time.time;
        IsSpining = true;
        spinSpeed = speed;
        spinTime = time;
    }


    /// <summary>
    /// Plays the stopping jerk.
    /// </summary>
    private void PlayStoppingJerk()
    {
        if (cMasterPrefs.Instance.AfxSoundOn)
        {
            cAudio.PlaySound(cAudio.Sound.stopSpinSlot);
        }
        playStopJerk = true;
        jerkStartTime = Time.time;
    }

    void FixedUpdate()
    {
        #region ReelRotation
        if (IsSpining)
        {
            // Spinning ends in the same step the time expires, and the objects are snapped
            // straight to their final layout.
            if (Time.fixedTime - startTime >= spinTime)
            {
                IsSpining = false;
                AdjustStopPosition();
            }
            else
            {
                for (int i = 0; i < reelObjects.Length; i++)
                {

                    // Wrapping from y -170 or below to y 255 spans 425 units, which is five
                    // 85-unit slots, so the five objects form an endless strip.
                    if (reelObjects[i].transform.localPosition.y <= -170)
                    {
                        reelObjects[i].transform.localPosition = new Vector3(reelObjects[i].transform.localPosition.x, 255);
                        UpdateSprite(reelObjects[i].GetComponent<UISprite>());
                    }

                    // Every step moves each object a fixed 10 local units down, plus a translation
                    // scaled by spinSpeed and the fixed step time.
                    reelObjects[i].transform.localPosition = new Vector3(reelObjects[i].transform.localPosition.x, reelObjects[i].transform.localPosition.y - 10, reelObjects[i].transform.localPosition.z);
                    reelObjects[i].transform.Translate(-1 * Vector3.up * Time.fixedDeltaTime * spinSpeed);
                }
            }
        }
        #endregion

        if (playStopJerk)
        {
            // With jerkTime 0.5, the reel moves down for the first 0.25 s and back up at the same
            // rate until 0.5 s, ending near its start.
            if (Time.time - jerkStartTime <= jerkTime)
            {
                if (Time.time - jerkStartTime <= jerkTime / 2)
                {
                    this.gameObject.transform.Translate(-1 * Vector3.up * Time.deltaTime * jerkSpeed);
                }
                else
                {
                    this.gameObject.transform.Translate(1 * Vector3.up * Time.deltaTime * jerkSpeed);
                }
            }
            else
            {
                playStopJerk = false;
                // The bounce flag is cleared first, so the reward coroutine is started only once
                // per stop.
                StartCoroutine("GiveReward");
            }

        }
    }
    /// <summary>
    /// Loads the sprite that follows lastSpriteIndex into a wrapped object; after entry 19 the next
    /// one is entry 0, so reelsList rows need at least 20 names.
    /// </summary>
    void UpdateSprite(UISprite sp)
    {
        if (lastSpriteIndex >= 19)
        {
            lastSpriteIndex = 0;
            sp.spriteName = cSlot.reelsList[this.reelIndex][0];
        }
        else
        {
            lastSpriteIndex++;
            sp.spriteName = cSlot.reelsList[this.reelIndex][lastSpriteIndex];
        }
        sp.MakePixelPerfect();
    }
    /// <summary>
    /// Adjusts the stop position.
    /// </summary>
    private void AdjustStopPosition()
    {
        // Uses the last object whose tag matches this reel's prize slot; if none matches, object 0
        // is centred.
        int targetObject = 0;
        for (int i = 0; i < reelObjects.Length; i++)
        {
            if (this.gameObject.tag == "Reel1")
            {
                if (cSlot.prizeSlot1.tag == reelObjects[i].tag)
                {
                    targetObject = i;
                }
            }
            else if (this.gameObject.tag == "Reel2")
            {
                if (cSlot.prizeSlot2.tag == reelObjects[i].tag)
                {
                    targetObject = i;
                }
            }
            else if (this.gameObject.tag == "Reel3")
            {
                if (cSlot.prizeSlot3.tag == reelObjects[i].tag)
                {
                    targetObject = i;
                }
            }
        }

        // The target goes to the centre and its predecessor, wrapping to object 4, goes one slot
        // below at -85.
        reelObjects[targetObject].transform.localPosition = Vector3.zero;

        if (targetObject == 0)
        {
            reelObjects[4].transform.localPosition = new Vector3(0, -85, 0);
        }
        else
            reelObjects[targetObject - 1].transform.localPosition = new Vector3(0, -85, 0);


        // Places the next three objects at 85, 170 and 255, wrapping after index 4. For example,
        // target 3 puts object 4 at 85, object 0 at 170 and object 1 at 255.
        int counter = targetObject;
        for (int i = 0; i < 3; i++)
        {
            int index = counter + 1;
            counter++;
            if (counter > 4)
            {

                index = 0;
                counter = 0;
            }
            // The two-argument Vector3 also resets x and z to 0.
            reelObjects[index].transform.localPosition = new Vector3(0, 85 + (i) * 85);
        }
        PlayStoppingJerk();
    }

    /// <summary>
    /// Gives the reward.
    /// </summary>
    IEnumerator GiveReward()
    {
        playStopJerk = false;
        // Only the third reel turns off the rolling sound and pays out, so the reward is given
        // once per spin even though all three reels run this coroutine.
        if (this.gameObject.tag == "Reel3")
        {
            NGUITools.SetActive(cAudio.references.ReelRolling, false);
        }
        yield return new WaitForSeconds(jerkTime);
        if (this.gameObject.tag == "Reel3")
            cSlot.GiveSpinReward();
    }
}
