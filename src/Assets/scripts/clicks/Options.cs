/*
 * NGUI click and Awake handlers for the options screen, most of them forwarding to a static method
 * of cOptions or cUI. Music, sound and notifications each use two separate components, one per
 * direction, while vibration uses a single toggle. Two Awake handlers open the options screen with
 * the object they sit on, and only one of them initializes cOptions first. The stats button builds
 * a snapshot of level, coins, XP and regen values at tap time, and the stats OK button hides that
 * dialog through references found by object name.
 */
using DebugUtility;
using UnityEngine;

public class eFeedback : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.SendFeedback();
	}
}

public class eHelpTapped : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.GotoHelp();
	}
}

public class eMusicOff : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.MusicOff();
	}
}

public class eMusicOn : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.MusicOn();
	}
}

public class eNotificationsOff : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.NotificationsOff();
	}
}

public class eNotificationsOn : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.NotificationsOn();
	}
}

public class eOptionSceneHelper : MonoBehaviour
{
	/// <summary>
	/// Initialize runs before OnOpen so the screen opens on prepared state; eOptionSceneLoad skips
	/// this step.
	/// </summary>
	private void Awake()
	{
		cOptions.Initialize();
		cOptions.OnOpen(base.gameObject);
	}
}

public class eOptionSceneLoad : MonoBehaviour
{
	private void Awake()
	{
		cOptions.OnOpen(base.gameObject);
	}
}

public class eOptionsClose : MonoBehaviour
{
	private void OnClick()
	{
		cUI.SetUI(cUI.UI.mainMenu);
	}
}

public class eSoundOff : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.SoundOff();
	}
}

public class eSoundOn : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.SoundOn();
	}
}

public class eStatsDialogOk : MonoBehaviour
{
	private void OnClick()
	{
		// The object named UIOptionReferences is looked up on every click; if none exists,
		// GetComponent is called on null and throws.
		pUIOptionReferences uref = GameObject.Find("UIOptionReferences").GetComponent<pUIOptionReferences>();
		NGUITools.SetActive(uref.dialogGroup, false);
		NGUITools.SetActive(uref.dialogBlocker, false);
	}
}

public class eStatsTapped : MonoBehaviour
{
	private void OnClick()
	{
        DebugUtility.Debug.Log("showing dialog....");
		cOptions.ShowStatsDialog(new mWelcomeBackDialogInfo
		{
			level = cMasterPrefs.Instance.Level,
			currentCoins = cMasterPrefs.Instance.Coins,
			xpToNextLevel = cData.GetXPToNextLevel(),
			regenLimit = cData.GetRegenMax(),
			playRegenTime = cData.GetOnlineRegenRate(),
			offlineRegenTime = cData.GetOfflineRegenRate()
		});
	}
}

public class eVibration : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.ToggleVibration();
	}
}

public class eWhatsNewClick : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.ShowWhatsNewDialog();
	}
}

public class eWhatsNewCloseClick : MonoBehaviour
{
	private void OnClick()
	{
		cOptions.CloseWhatsNewDialog();
	}
}
