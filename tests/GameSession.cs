using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One game, started through the host from the Loading scene as the program starts it; the economy
/// file is loaded once a process, as on a device.</summary>
public class GameSession
{
	public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "coinparty-tests-" + Guid.NewGuid().ToString("N"));

	public GameSession()
	{
		Application.persistentDataPath = DataFolder;
		UnityEngine.Random.InitState(7);
		Program.Run(new StringReader("wait 1\n"), new StringWriter());
	}

	public string Run(string commands)
	{
		StringWriter output = new StringWriter();
		foreach (string line in commands.Split('\n')) Program.Execute(line, output);
		return output.ToString();
	}

	/// <summary>Closes the dialogs that other steps left open or queued.</summary>
	public void CloseDialogs()
	{
		cHudDialogs.CancelDialogType(mHudDialogs.DialogId.fbMessage);
		while (cHudDialogs.dialogBusy) cHudDialogs.CloseDialog();
	}

	/// <summary>As the next start of the game: the player's state is read anew from the prefs file on disk.</summary>
	public cMasterPrefs ReadBackFromDisk()
	{
		string copy = DataFolder + "-copy";
		Directory.CreateDirectory(copy);
		File.Copy(Path.Combine(DataFolder, "PlayerPrefs.txt"), Path.Combine(copy, "PlayerPrefs.txt"), true);
		Application.persistentDataPath = copy;
		typeof(cMasterPrefs).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		return cMasterPrefs.Instance;
	}
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }
