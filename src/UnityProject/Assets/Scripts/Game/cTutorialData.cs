// The tutorial steps the player was shown: each is shown once (kept in cMasterPrefs).
public static class cTutorialData
{
	public static bool ShouldShowTutorial( TutorialSteps step )
	{
		if ( cMasterPrefs.Instance.TutorialStepsShown.Contains( (int)step ) ) return false;
		cMasterPrefs.Instance.TutorialStepsShown.Add( (int)step );
		return true;
	}
}
