// Tutorial steps, shown once each (cTutorialData).
public enum TutorialSteps
{
	tStepUpcomingPrizeChange,
}
