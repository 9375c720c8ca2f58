/*
 * Shows and times the short pop-up indicators for pickups such as coins, XP, potions, tokens and
 * prizes; each kind has a container wrapped in mUIBlastOut, a TweenAnchor on the same object and,
 * for most kinds, a UILabel counter. Initialize must run before anything else, because it fills
 * every static reference that the other methods use without null checks. Each ...Up method places
 * its container horizontally from xRatio and stores Time.time in that kind's stamp; calls made
 * while the stamp is nonzero add to a running count instead of starting a new pop-up. Tick hides
 * any group whose stamp is more than multiCoinWindow seconds old and zeroes the stamp, so the next
 * pickup starts a fresh pop-up. CoinUp instead steps through single, double and triple coin images
 * and hands out at most one bonus coin per window.
 */
using UnityEngine;
using System;
//--------------------------------
//--------------------------------
    public static class cBlastOuts
    {
        /// <summary>
        /// Left edge of the horizontal anchor range; every ...Up method maps xRatio to leftLimit +
        /// xRatio * span.
        /// </summary>
        private const float leftLimit = -0.3f;
        /// <summary>
        /// Width of the anchor range, so xRatio 0 gives -0.3, 0.5 gives 0.0 and 1 gives 0.3; xRatio
        /// outside 0..1 is not clamped and lands outside that range.
        /// </summary>
        private const float span = 0.6f;

        /// <summary>
        /// Seconds a pop-up stays up after its first show; Tick resets a group only when the
        /// elapsed time is strictly greater than this, so at exactly 2.0 seconds it is still shown.
        /// </summary>
        private const float multiCoinWindow = 2.0f;
        /// <summary>
        /// Lower bound of the random tween target; each show picks min + Random.value * (max -
        /// min), so Random.value 0.5 gives 0.15 + 0.5 * 0.2 = 0.25.
        /// </summary>
        private const float coinContainertweenMin = 0.15f;
        /// <summary>
        /// Upper bound of the same random target; with Random.value in 0..1 the target always falls
        /// between 0.15 and 0.35.
        /// </summary>
        private const float coinContainertweenMax = 0.35f;
        //--------------------------------
        //STAMPS
        //--------------------------------
        private static float coinUpStamp;
        /// <summary>
        /// Each stamp holds the Time.time of a group's first show in the current window; 0 means
        /// the group is idle, and Tick and the ...Up methods use that zero as their switch between
        /// starting and accumulating.
        /// </summary>
        private static float bonusCoinStamp;
        /// <summary>
        /// Set only when a new XP pop-up starts, so the window runs from the first XP pickup and
        /// later pickups do not extend it.
        /// </summary>
        private static float xpCoinStamp;
        /// <summary>
        /// Potion stamp, read by PotionUp to decide between starting and accumulating and by Tick
        /// to expire the pop-up.
        /// </summary>
        private static float PotionStamp;
        /// <summary>
        /// Unlike the other stamps, Coin25Up rewrites this one on every call, so each call pushes
        /// the expiry back by another full window.
        /// </summary>
        private static float coin25Stamp;
        /// <summary>
        /// Karma stamp; zeroed by ResetKarmaCoin, which Tick calls when it is too old.
        /// </summary>
        private static float karmaCoinStamp;
        /// <summary>
        /// Prize coin stamp, separate from prizeWonStamp below; the two groups expire
        /// independently.
        /// </summary>
        private static float prizeCoinStamp;
        /// <summary>
        /// Premium stamp; same start-or-accumulate rule as the other counted kinds.
        /// </summary>
        private static float premiumCoinStamp;
        /// <summary>
        /// Blitz stamp; same start-or-accumulate rule as the other counted kinds.
        /// </summary>
        private static float blitzCoinStamp;
        /// <summary>
        /// Joker stamp; same start-or-accumulate rule as the other counted kinds.
        /// </summary>
        private static float jokerCoinStamp;
        /// <summary>
        /// Portal stamp; while it is nonzero, PortalCoinUp only adds to portalCount.
        /// </summary>
        private static float portalCoinStamp;
        /// <summary>
        /// Comet stamp; same start-or-accumulate rule as the other counted kinds.
        /// </summary>
        private static float cometCoinStamp;
        /// <summary>
        /// Spin token stamp; same start-or-accumulate rule as the other counted kinds.
        /// </summary>
        private static float spinTokenStamp;
        /// <summary>
        /// Prize-won stamp; while it is nonzero, PrizeWonUp only adds to prizeWonCount.
        /// </summary>
        private static float prizeWonStamp;
        //--------------------------------
        private static bool bonusCoinGiven;
        //--------------------------------
        //REFERENCES
        //--------------------------------
        public static GameObject hud;
        //--------------------------------
        public static TweenAnchor boCoinUpContainerTween;
        /// <summary>
        /// Outer container for the coin chain; its position and tween are set once per window,
        /// while the three stage images below are switched inside it.
        /// </summary>
        public static mUIBlastOut boCoinUpContainer;

        /// <summary>
        /// First stage of the coin chain; CoinUp shows this on the first pickup of a window.
        /// </summary>
        public static mUIBlastOut boCoin;
        /// <summary>
        /// Second stage; CoinUp shows it and hides the first stage on the second pickup.
        /// </summary>
        public static mUIBlastOut boDoubleCoin;
        /// <summary>
        /// Third stage; reaching it is what allows CoinUp to spawn the bonus coin on the next
        /// pickup.
        /// </summary>
        public static mUIBlastOut boTripleCoin;
        //--------------------------------
        public static TweenAnchor boBonusCoinContainerTween;
        /// <summary>
        /// Bonus pop-up container; shown on the first BonusCoinUp of a window and hidden by
        /// ResetBonusCoin.
        /// </summary>
        public static mUIBlastOut boBonusCoinContainer;
        /// <summary>
        /// Label that shows the "+" total for the current bonus window.
        /// </summary>
        public static UILabel boBonusCoinCounter;
        /// <summary>
        /// Running bonus sum for the current window; reset clears only the stamp, so the old value
        /// stays here until the next first call overwrites it.
        /// </summary>
        public static int bonusCount;

        public static TweenAnchor boXPCoinContainerTween;
        /// <summary>
        /// XP pop-up container, driven by XPCoinUp and hidden by ResetXPCoin.
        /// </summary>
        public static mUIBlastOut boXPCoinContainer;
        /// <summary>
        /// Label that shows the "+" XP total for the current window.
        /// </summary>
        public static UILabel boXPCoinCounter;
        /// <summary>
        /// Running XP sum; like the other counts it is overwritten, not cleared, when a new window
        /// starts.
        /// </summary>
        public static int xpCount;

        /// <summary>
        /// Coin25 has a container and tween but no label or count field; Coin25Up only shows and
        /// positions it.
        /// </summary>
        public static TweenAnchor boCoin25ContainerTween;
        /// <summary>
        /// Coin25 wrapper, shown by Coin25Up and hidden by ResetCoin25.
        /// </summary>
        public static mUIBlastOut boCoin25Container;

        public static TweenAnchor boPotionCoinContainerTween;
        /// <summary>
        /// Potion container, driven by PotionUp and hidden by ResetPotion.
        /// </summary>
        public static mUIBlastOut boPotionCoinContainer;
        public static UILabel boPotionCoinCounter;
        /// <summary>
        /// Running potion sum for the current window.
        /// </summary>
        public static int PotionCount;

        public static TweenAnchor boKarmaCoinContainerTween;
        /// <summary>
        /// Karma container, driven by KarmaCoinUp.
        /// </summary>
        public static mUIBlastOut boKarmaCoinContainer;
        public static UILabel boKarmaCoinCounter;
        /// <summary>
        /// Running karma sum for the current window.
        /// </summary>
        public static int karmaCount;

        public static TweenAnchor boPrizeCoinContainerTween;
        /// <summary>
        /// Prize coin container, driven by PrizeCoinUp.
        /// </summary>
        public static mUIBlastOut boPrizeCoinContainer;
        public static UILabel boPrizeCoinCounter;
        /// <summary>
        /// Running prize coin sum for the current window.
        /// </summary>
        public static int prizeCount;

        public static TweenAnchor boPremiumCoinContainerTween;
        /// <summary>
        /// Premium container, driven by PremiumCoinUp.
        /// </summary>
        public static mUIBlastOut boPremiumCoinContainer;
        public static UILabel boPremiumCoinCounter;
        /// <summary>
        /// Running premium sum for the current window.
        /// </summary>
        public static int premiumCount;

        public static TweenAnchor boBlitzCoinContainerTween;
        /// <summary>
        /// Blitz container, driven by BlitzCoinUp.
        /// </summary>
        public static mUIBlastOut boBlitzCoinContainer;
        public static UILabel boBlitzCoinCounter;
        /// <summary>
        /// Running blitz sum for the current window.
        /// </summary>
        public static int blitzCount;

        public static TweenAnchor boJokerCoinContainerTween;
        /// <summary>
        /// Joker container, driven by JokerCoinUp.
        /// </summary>
        public static mUIBlastOut boJokerCoinContainer;
        public static UILabel boJokerCoinCounter;
        /// <summary>
        /// Running joker sum for the current window.
        /// </summary>
        public static int jokerCount;

        public static TweenAnchor boPortalCoinContainerTween;
        /// <summary>
        /// Portal container, driven by PortalCoinUp.
        /// </summary>
        public static mUIBlastOut boPortalCoinContainer;
        /// <summary>
        /// PortalCoinUp sets this label to an empty string on every call, so the portal total is
        /// never written to it.
        /// </summary>
        public static UILabel boPortalCoinCounter;
        /// <summary>
        /// Float rather than int because PortalCoinUp parses with float.Parse, so fractional inputs
        /// such as "1.5" are accepted and summed.
        /// </summary>
        public static float portalCount;

        public static TweenAnchor boCometCoinContainerTween;
        /// <summary>
        /// Comet container, driven by CometCoinUp.
        /// </summary>
        public static mUIBlastOut boCometCoinContainer;
        public static UILabel boCometCoinCounter;
        /// <summary>
        /// Running comet sum for the current window.
        /// </summary>
        public static int cometCount;

        public static TweenAnchor boSpinTokenContainerTween;
        /// <summary>
        /// Spin token container, driven by SpinTokenUp.
        /// </summary>
        public static mUIBlastOut boSpinTokenContainer;
        public static UILabel boSpinTokenCounter;
        /// <summary>
        /// Running spin token sum for the current window.
        /// </summary>
        public static int spinTokenCount;

        public static TweenAnchor boPrizeWonContainerTween;
        /// <summary>
        /// Prize-won container, driven by PrizeWonUp.
        /// </summary>
        public static mUIBlastOut boPrizeWonContainer;
        /// <summary>
        /// PrizeWonUp always sets this label to an empty string, so the accumulated count lives
        /// only in prizeWonCount.
        /// </summary>
        public static UILabel boPrizeWonCounter;
        /// <summary>
        /// Running prize-won sum for the current window.
        /// </summary>
        public static int prizeWonCount;

        //references
        public static pBlastOutReferences refs = null;
        //--------------------------------
        //--------------------------------
        public static void Initialize() {
            // GameObject.Find returns null when no active object has this name, and GetComponent
            // returns null when the component is missing; either way the reference lookups below
            // throw a NullReferenceException.
            refs = GameObject.Find("UIBlastOutReferences").GetComponent<pBlastOutReferences>();

            //--------------------------------
            boCoinUpContainerTween = refs.boCoinUpContainer.GetComponent<TweenAnchor>();
            // For each group the TweenAnchor comes from the same GameObject that is wrapped in
            // mUIBlastOut, so the tween and the wrapper act on one object.
            boCoinUpContainer = new mUIBlastOut(refs.boCoinUpContainer);

            // The three stage images are wrapped without a tween; only their shared container
            // moves.
            boCoin = new mUIBlastOut(refs.boCoin);
            boDoubleCoin = new mUIBlastOut(refs.boDoubleCoin);
            // Third-stage wrapper for CoinUp, built from the refs field named boTripeCoin.
            boTripleCoin = new mUIBlastOut(refs.boTripeCoin);

            // Bonus group: tween and wrapper share one object, and the counter label is a separate
            // object taken from refs.
            boBonusCoinContainerTween = refs.boBonusCoinContainer.GetComponent<TweenAnchor>();
            boBonusCoinContainer = new mUIBlastOut(refs.boBonusCoinContainer);
            boBonusCoinCounter = refs.boBonusCoinCounter.GetComponent<UILabel>();

            boXPCoinContainerTween = refs.boXPCoinContainer.GetComponent<TweenAnchor>();
            boXPCoinContainer = new mUIBlastOut(refs.boXPCoinContainer);
            boXPCoinCounter = refs.boXPCoinCounter.GetComponent<UILabel>();

            boKarmaCoinContainerTween = refs.boKarmaCoinContainer.GetComponent<TweenAnchor>();
            boKarmaCoinContainer = new mUIBlastOut(refs.boKarmaCoinContainer);
            boKarmaCoinCounter = refs.boKarmaCoinCounter.GetComponent<UILabel>();

            boPrizeCoinContainerTween = refs.boPrizeCoinContainer.GetComponent<TweenAnchor>();
            boPrizeCoinContainer = new mUIBlastOut(refs.boPrizeCoinContainer);
            boPrizeCoinCounter = refs.boPrizeCoinCounter.GetComponent<UILabel>();

            boPremiumCoinContainerTween = refs.boPremiumCoinContainer.GetComponent<TweenAnchor>();
            boPremiumCoinContainer = new mUIBlastOut(refs.boPremiumCoinContainer);
            boPremiumCoinCounter = refs.boPremiumCoinCounter.GetComponent<UILabel>();

            boBlitzCoinContainerTween = refs.boBlitzCoinContainer.GetComponent<TweenAnchor>();
            boBlitzCoinContainer = new mUIBlastOut(refs.boBlitzCoinContainer);
            boBlitzCoinCounter = refs.boBlitzCoinCounter.GetComponent<UILabel>();

            boJokerCoinContainerTween = refs.boJokerCoinContainer.GetComponent<TweenAnchor>();
            boJokerCoinContainer = new mUIBlastOut(refs.boJokerCoinContainer);
            boJokerCoinCounter = refs.boJokerCoinCounter.GetComponent<UILabel>();

            boPortalCoinContainerTween = refs.boPortalCoinContainer.GetComponent<TweenAnchor>();
            boPortalCoinContainer = new mUIBlastOut(refs.boPortalCoinContainer);
            boPortalCoinCounter = refs.boPortalCoinCounter.GetComponent<UILabel>();

            boCometCoinContainerTween = refs.boCometCoinContainer.GetComponent<TweenAnchor>();
            boCometCoinContainer = new mUIBlastOut(refs.boCometCoinContainer);
            boCometCoinCounter = refs.boCometCoinCounter.GetComponent<UILabel>();

            boSpinTokenContainerTween = refs.boSpinTokenContainer.GetComponent<TweenAnchor>();
            boSpinTokenContainer = new mUIBlastOut(refs.boSpinTokenContainer);
            boSpinTokenCounter = refs.boSpinTokenCounter.GetComponent<UILabel>();

            boPrizeWonContainerTween = refs.boPrizeWonContainer.GetComponent<TweenAnchor>();
            boPrizeWonContainer = new mUIBlastOut(refs.boPrizeWonContainer);
            boPrizeWonCounter = refs.boPrizeWonCounter.GetComponent<UILabel>();

            // Coin25 reads its object from Coins25Container and has no counter label to fetch.
            boCoin25ContainerTween = refs.Coins25Container.GetComponent<TweenAnchor>();
            boCoin25Container = new mUIBlastOut(refs.Coins25Container);

            boPotionCoinContainerTween = refs.potionContainer.GetComponent<TweenAnchor>();
            boPotionCoinContainer = new mUIBlastOut(refs.potionContainer);
            // Potion references come from potionContainer and potionCounter rather than
            // bo-prefixed refs fields.
            boPotionCoinCounter = refs.potionCounter.GetComponent<UILabel>();

        }
        //--------------------------------
        //--------------------------------
        //RESET
        //--------------------------------
        public static void ResetAll() {
            // Hides every group and zeroes every stamp, including bonusCoinGiven through
            // ResetCoinUp; the running counts are left as they are.
            ResetCoinUp();
            ResetBonusCoin();
            ResetXPCoin();
            ResetKarmaCoin();
            ResetPrizeCoin();
            ResetPremiumCoin();
            ResetBlitzCoin();
            ResetJokerCoin();
            ResetPortalCoin();
            ResetCometCoin();
            ResetSpinToken();
            ResetPrizeWon();
            ResetCoin25();
            ResetPotion();
        }
        //--------------------------------
        //--------------------------------
        //TICK; limits the on duration to multiCoinWindow seconds
        //--------------------------------
        public static void Tick() {
            // For each group a nonzero stamp more than multiCoinWindow seconds old triggers its
            // reset; e.g. stamp 10.0 with Time.time 12.1 gives 2.1 > 2.0 and hides it, while
            // Time.time 12.0 leaves it shown.
            if (coinUpStamp != 0.0f && (Time.time - coinUpStamp) > multiCoinWindow) {
                ResetCoinUp();
            }
            if (bonusCoinStamp != 0.0f && (Time.time - bonusCoinStamp) > multiCoinWindow) {
                ResetBonusCoin();
            }
            if (xpCoinStamp != 0.0f && (Time.time - xpCoinStamp) > multiCoinWindow) {
                ResetXPCoin();
            }
            if (karmaCoinStamp != 0.0f && (Time.time - karmaCoinStamp) > multiCoinWindow) {
                ResetKarmaCoin();
            }
            if (prizeCoinStamp != 0.0f && (Time.time - prizeCoinStamp) > multiCoinWindow) {
                ResetPrizeCoin();
            }
            if (premiumCoinStamp != 0.0f && (Time.time - premiumCoinStamp) > multiCoinWindow) {
                ResetPremiumCoin();
            }
            if (blitzCoinStamp != 0.0f && (Time.time - blitzCoinStamp) > multiCoinWindow) {
                ResetBlitzCoin();
            }
            if (jokerCoinStamp != 0.0f && (Time.time - jokerCoinStamp) > multiCoinWindow) {
                ResetJokerCoin();
            }
            if (portalCoinStamp != 0.0f && (Time.time - portalCoinStamp) > multiCoinWindow) {
                ResetPortalCoin();
            }
            if (cometCoinStamp != 0.0f && (Time.time - cometCoinStamp) > multiCoinWindow) {
                ResetCometCoin();
            }
            if (spinTokenStamp != 0.0f && (Time.time - spinTokenStamp) > multiCoinWindow) {
                ResetSpinToken();
            }
            if (prizeWonStamp != 0.0f && (Time.time - prizeWonStamp) > multiCoinWindow) {
                ResetPrizeWon();
            }
            if (PotionStamp != 0.0f && (Time.time - PotionStamp) > multiCoinWindow) {
                ResetPotion();
            }
            if (coin25Stamp != 0.0f && (Time.time - coin25Stamp) > multiCoinWindow) {
                ResetCoin25();
            }

        }
        //--------------------------------
        //--------------------------------
        //COIN UP
        //--------------------------------
        public static bool CoinUp(float xRatio) {
            // Stages are checked single, then double, then triple, and each branch shows the next
            // stage and hides the current one, so successive calls inside one window go single,
            // double, triple, bonus.
            if (boCoin.active) {
                //---
                boDoubleCoin.Show();
                // Shown before hidden, so the container always holds a visible stage during the
                // swap.
                boCoin.Hide();
                //---
            }
            else if (boDoubleCoin.active) {
                //---
                boTripleCoin.Show();
                // After this the triple stage is up, and the next call within the window takes the
                // bonus branch.
                boDoubleCoin.Hide();
                //---
            }
            else if (boTripleCoin.active) {
                //---
                if (!bonusCoinGiven) {
                    //---
                    cSpawner.SpawnBonusCoin();
                    //---
                    bonusCoinGiven = true;
                    //---
                    return true;
                    //---
                }
                //---
            }
            else {
                
                //1st level
                coinUpStamp = Time.time;

                // Only the first call of a window sets the stamp, shows the container and
                // positions it, so the chain must finish within multiCoinWindow seconds of the
                // first coin before Tick clears it.
                boCoinUpContainer.Show();
                //---
                boCoinUpContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                //---
                boCoin.Show();
                //---
                boCoinUpContainerTween.Reset();
                // The target is picked before the tween is reset and re-enabled, so the restart
                // uses this window's random value between 0.15 and 0.35.
                boCoinUpContainerTween.enabled = true;
                //---
                boCoinUpContainer.SetAnchorX(leftLimit + xRatio * span);                
            }
            // Returns true only on the single call that spawns the bonus coin; later calls while
            // the triple stage is up find bonusCoinGiven set, change nothing and return false.
            return false;
        }
        //--------------------------------
        //--------------------------------
        //BONUS
        //--------------------------------
        public static void BonusCoinUp(float xRatio, string counterText) {
            // A nonzero stamp means a bonus pop-up is already up, so the new amount is added to
            // the total instead of restarting the tween or moving the container.
            if (bonusCoinStamp != 0.0f) {
                // int.Parse throws on text that is not a whole number, leaving the count and label
                // unchanged.
                bonusCount += int.Parse(counterText);
                // Later calls show the summed integer, so "5" then "3" shows "+5" and then "+8".
                boBonusCoinCounter.text = "+" + bonusCount;
            }
            else {

                // The first call shows the text as given, so "05" shows "+05" while the stored
                // count is 5.
                boBonusCoinCounter.text = "+" + counterText;
                // Parsed after the label is set: on a parse failure the label already shows the
                // new text but the stamp stays 0 and the container is not shown.
                bonusCount = int.Parse(counterText);

                // Starting the stamp here makes the next call within the window take the
                // accumulate branch.
                bonusCoinStamp = Time.time;

                boBonusCoinContainer.Show();
                boBonusCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boBonusCoinContainerTween.Reset();
                boBonusCoinContainerTween.enabled = true;
                // Positioned only once per window; later amounts in the same window reuse this x
                // position whatever xRatio they pass.
                boBonusCoinContainer.SetAnchorX(leftLimit + xRatio * span);
                      
            }
 
        }
        //--------------------------------
        //--------------------------------
        //XP
        //--------------------------------
        public static void XPCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule as BonusCoinUp, keyed on xpCoinStamp.
            if (xpCoinStamp != 0.0f) {
                xpCount += int.Parse(counterText);
                boXPCoinCounter.text = "+" + xpCount;
            }
            else {

                boXPCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                xpCount = int.Parse(counterText);

                xpCoinStamp = Time.time;

                boXPCoinContainer.Show();
                boXPCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boXPCoinContainerTween.Reset();
                boXPCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boXPCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------

        //--------------------------------
        //POTION
        //--------------------------------
        public static void PotionUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on PotionStamp.
            if (PotionStamp != 0.0f) {
                PotionCount += int.Parse(counterText);
                boPotionCoinCounter.text = "+" + PotionCount;
            }
            else {

                boPotionCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                PotionCount = int.Parse(counterText);

                PotionStamp = Time.time;

                boPotionCoinContainer.Show();
                boPotionCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boPotionCoinContainerTween.Reset();
                boPotionCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boPotionCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //Coin25
        //--------------------------------
        public static void Coin25Up(float xRatio) {
            // Logs on every call before showing the pop-up.
            DebugUtility.Debug.Log("coin up called...");
            // No accumulate branch here: every call restamps, re-randomises the tween, restarts it
            // and moves the container to the new xRatio.
            coin25Stamp = Time.time;

            boCoin25Container.Show();
            boCoin25ContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
            boCoin25ContainerTween.Reset();
            boCoin25ContainerTween.enabled = true;
            // Repeated calls less than 2 seconds apart keep the pop-up up, because each one moves
            // the expiry point later.
            boCoin25Container.SetAnchorX(leftLimit + xRatio * span);
        }
        //--------------------------------
        //--------------------------------
        //KARMA
        //--------------------------------
        public static void KarmaCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on karmaCoinStamp.
            if (karmaCoinStamp != 0.0f) {
                karmaCount += int.Parse(counterText);
                boKarmaCoinCounter.text = "+" + karmaCount;
            }
            else {

                boKarmaCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                karmaCount = int.Parse(counterText);

                karmaCoinStamp = Time.time;

                boKarmaCoinContainer.Show();
                boKarmaCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boKarmaCoinContainerTween.Reset();
                boKarmaCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boKarmaCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //PRIZE
        //--------------------------------
        public static void PrizeCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on prizeCoinStamp.
            if (prizeCoinStamp != 0.0f) {
                prizeCount += int.Parse(counterText);
                boPrizeCoinCounter.text = "+" + prizeCount;
            }
            else {

                boPrizeCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                prizeCount = int.Parse(counterText);

                prizeCoinStamp = Time.time;

                boPrizeCoinContainer.Show();
                boPrizeCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boPrizeCoinContainerTween.Reset();
                boPrizeCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boPrizeCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //BLITZ
        //--------------------------------
        public static void BlitzCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on blitzCoinStamp.
            if (blitzCoinStamp != 0.0f) {
                blitzCount += int.Parse(counterText);
                boBlitzCoinCounter.text = "+" + blitzCount;
            }
            else {

                boBlitzCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                blitzCount = int.Parse(counterText);

                blitzCoinStamp = Time.time;

                boBlitzCoinContainer.Show();
                boBlitzCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boBlitzCoinContainerTween.Reset();
                boBlitzCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boBlitzCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //PERMIUM
        //--------------------------------
        public static void PremiumCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on premiumCoinStamp.
            if (premiumCoinStamp != 0.0f) {
                premiumCount += int.Parse(counterText);
                boPremiumCoinCounter.text = "+" + premiumCount;
            }
            else {

                boPremiumCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                premiumCount = int.Parse(counterText);

                premiumCoinStamp = Time.time;

                boPremiumCoinContainer.Show();
                boPremiumCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boPremiumCoinContainerTween.Reset();
                boPremiumCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boPremiumCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //JOKER
        //--------------------------------
        public static void JokerCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on jokerCoinStamp.
            if (jokerCoinStamp != 0.0f) {
                jokerCount += int.Parse(counterText);
                boJokerCoinCounter.text = "+" + jokerCount;
            }
            else {

                boJokerCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                jokerCount = int.Parse(counterText);

                jokerCoinStamp = Time.time;

                boJokerCoinContainer.Show();
                boJokerCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boJokerCoinContainerTween.Reset();
                boJokerCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boJokerCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //PORTAL
        //--------------------------------
        public static void PortalCoinUp(float xRatio, string counterText) {
            // Accumulates as a float; float.Parse follows the current culture's decimal separator,
            // so "1.5" may fail to parse under a culture that uses a comma.
            if (portalCoinStamp != 0.0f) {
                portalCount += float.Parse(counterText);
                // The label is blanked instead of showing the total, in both branches.
                boPortalCoinCounter.text = string.Empty;
            }
            else {

                boPortalCoinCounter.text = string.Empty;
                // On the first call the parsed value replaces any leftover total from an earlier
                // window.
                portalCount = float.Parse(counterText);

                portalCoinStamp = Time.time;

                boPortalCoinContainer.Show();
                boPortalCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boPortalCoinContainerTween.Reset();
                boPortalCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boPortalCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //COMET
        //--------------------------------
        public static void CometCoinUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on cometCoinStamp.
            if (cometCoinStamp != 0.0f) {
                cometCount += int.Parse(counterText);
                boCometCoinCounter.text = "+" + cometCount;
            }
            else {

                boCometCoinCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                cometCount = int.Parse(counterText);

                cometCoinStamp = Time.time;

                boCometCoinContainer.Show();
                boCometCoinContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boCometCoinContainerTween.Reset();
                boCometCoinContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boCometCoinContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //SPIN TOKEN
        //--------------------------------
        public static void SpinTokenUp(float xRatio, string counterText) {
            // Same start-or-accumulate rule, keyed on spinTokenStamp.
            if (spinTokenStamp != 0.0f) {
                spinTokenCount += int.Parse(counterText);
                boSpinTokenCounter.text = "+" + spinTokenCount;
            }
            else {

                boSpinTokenCounter.text = "+" + counterText;
                // Parsed after the label is written, so bad text fails with the label changed and
                // the stamp still 0.
                spinTokenCount = int.Parse(counterText);

                spinTokenStamp = Time.time;

                boSpinTokenContainer.Show();
                boSpinTokenContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boSpinTokenContainerTween.Reset();
                boSpinTokenContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boSpinTokenContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //PRIZE WON
        //--------------------------------
        public static void PrizeWonUp(float xRatio, string counterText) {
            // Counts are still summed through int.Parse, but as with the portal group the label is
            // blanked in both branches.
            if (prizeWonStamp != 0.0f) {
                prizeWonCount += int.Parse(counterText);
                boPrizeWonCounter.text = string.Empty;
            }
            else {

                boPrizeWonCounter.text = string.Empty;
                // The label is blanked before parsing, so bad text throws with the label already
                // empty and the stamp still 0.
                prizeWonCount = int.Parse(counterText);

                prizeWonStamp = Time.time;

                boPrizeWonContainer.Show();
                boPrizeWonContainerTween.to = coinContainertweenMin + UnityEngine.Random.value * (coinContainertweenMax - coinContainertweenMin);
                boPrizeWonContainerTween.Reset();
                boPrizeWonContainerTween.enabled = true;
                // xRatio is used only on the first call of a window.
                boPrizeWonContainer.SetAnchorX(leftLimit + xRatio * span);
            }
        }
        //--------------------------------
        //--------------------------------
        //RESET INDIVIDUAL METHODS
        //--------------------------------
        public static void ResetCoinUp() {
            // Hides the container and all three stages, so the next CoinUp falls through to the
            // first-stage branch.
            boCoinUpContainer.Hide();
            boCoin.Hide();
            boDoubleCoin.Hide();
            boTripleCoin.Hide();
            // Zeroing the stamp stops Tick from calling this again every frame.
            coinUpStamp = 0.0f;
            // Clearing the flag lets the next full chain award one more bonus coin.
            bonusCoinGiven = false;
        }
        //--------------------------------
        public static void ResetBonusCoin() {
            // Hides the container and zeroes the stamp; bonusCount and the label text stay until
            // the next first call overwrites them.
            boBonusCoinContainer.Hide();
            bonusCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetXPCoin() {
            // The stamp reset makes the next XPCoinUp start a new pop-up.
            boXPCoinContainer.Hide();
            xpCoinStamp = 0.0f;
        }
        //--------------------------------

        //--------------------------------
        public static void ResetPotion() {
            // The stamp reset makes the next PotionUp start a new pop-up.
            boPotionCoinContainer.Hide();
            PotionStamp = 0.0f;
        }
        //--------------------------------
        //--------------------------------
        public static void ResetCoin25() {
            // Coin25 has no count, so hiding and zeroing the stamp is all there is to clear.
            boCoin25Container.Hide();
            coin25Stamp = 0.0f;
        }

        //--------------------------------
        public static void ResetKarmaCoin() {
            // The stamp reset makes the next KarmaCoinUp start a new pop-up.
            boKarmaCoinContainer.Hide();
            karmaCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetPremiumCoin() {
            // The stamp reset makes the next PremiumCoinUp start a new pop-up.
            boPremiumCoinContainer.Hide();
            premiumCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetPrizeCoin() {
            // The stamp reset makes the next PrizeCoinUp start a new pop-up.
            boPrizeCoinContainer.Hide();
            prizeCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetBlitzCoin() {
            // The stamp reset makes the next BlitzCoinUp start a new pop-up.
            boBlitzCoinContainer.Hide();
            blitzCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetJokerCoin() {
            // The stamp reset makes the next JokerCoinUp start a new pop-up.
            boJokerCoinContainer.Hide();
            jokerCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetPortalCoin() {
            // portalCount is kept; the next PortalCoinUp overwrites it with its parsed value.
            boPortalCoinContainer.Hide();
            portalCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetCometCoin() {
            // The stamp reset makes the next CometCoinUp start a new pop-up.
            boCometCoinContainer.Hide();
            cometCoinStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetSpinToken() {
            // The stamp reset makes the next SpinTokenUp start a new pop-up.
            boSpinTokenContainer.Hide();
            spinTokenStamp = 0.0f;
        }
        //--------------------------------
        public static void ResetPrizeWon() {
            // prizeWonCount is kept; the next PrizeWonUp overwrites it.
            boPrizeWonContainer.Hide();
            prizeWonStamp = 0.0f;
        }
        //--------------------------------
        //--------------------------------
    }
//--------------------------------
//--------------------------------
