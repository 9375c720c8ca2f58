using UnityEngine;

// Catches the game's exceptions (the log callback AppstateHelper registers): the game stops and the crash
// dialog offers to mail the call stack to support.
public static class cCrashController
{
	private static string lastStack = string.Empty;

	public static void HandleLog( string condition, string stackTrace, LogType type )
	{
		if ( type != LogType.Exception || AppstateHelper.gameCrshed ) return;
		AppstateHelper.gameCrshed = true;
		lastStack = condition + "\n" + stackTrace;
		AppstateHelper helper = Helper();
		if ( helper == null ) return;
		helper.crashLabel.text = condition;
		NGUITools.SetActive( helper.crashDialogue, true );
	}

	public static void HandleSubmitClick()
	{
		Application.OpenURL( cUtils.FillSupportMail( gSimulation.crashMailTo.Replace( "_CALLSTACK_", System.Uri.EscapeDataString( lastStack ) ) ) );
		Application.Quit();
	}

	public static void HandleCancelClick()
	{
		Application.Quit();
	}

	private static AppstateHelper Helper()
	{
		GameObject permanent = GameObject.Find( "permanentUI" );
		return permanent == null ? null : permanent.GetComponent<AppstateHelper>();
	}
}
