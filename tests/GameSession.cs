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
	/// <summary>
	/// A fresh folder per session, so no run reads prefs left by an earlier one.
	/// </summary>
	public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "coinparty-tests-" + Guid.NewGuid().ToString("N"));

	public GameSession()
	{
		Application.persistentDataPath = DataFolder;
		// A fixed seed, so spawns and rewards repeat from run to run.
		UnityEngine.Random.InitState(7);
		Program.Run(new StringReader("wait 1\n"), new StringWriter());
	}

	public string Run(string commands)
	{
		StringWriter output = new StringWriter();
		// Each line is one program command, and all their output is gathered into one string.
		foreach (string line in commands.Split('\n')) Program.Execute(line, output);
		return output.ToString();
	}

	/// <summary>Closes the dialogs that other steps left open or queued.</summary>
	public void CloseDialogs()
	{
		// A queued Facebook message is dropped first; otherwise closing the open dialog could
		// bring it up and keep the loop going.
		cHudDialogs.CancelDialogType(mHudDialogs.DialogId.fbMessage);
		while (cHudDialogs.dialogBusy) cHudDialogs.CloseDialog();
	}

	/// <summary>The game started anew, as after a quit, on the prefs file in that folder (by default a copy of
	/// the one the last run wrote, so that only what reached the disk is read).</summary>
	public void Restart(string folder = null)
	{
		if (folder == null)
		{
			// A new folder each time, so the copy never overwrites the prefs file of an earlier
			// run.
			folder = DataFolder + "-" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(folder);
			File.Copy(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), Path.Combine(folder, "PlayerPrefs.txt"), true);
		}
		Application.persistentDataPath = folder;
		// a new process: the table lists and the plugins' listeners start empty
		gSimulation.tableItems_Ocean.Clear();
		gSimulation.tableItems_Jungle.Clear();
		// A field-like event's backing field has the event's name; nulling it drops listeners from
		// objects of the run before, which would otherwise fire twice.
		foreach (Type type in typeof(MSShopManager).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (type.GetEvent(f.Name, BindingFlags.Static | BindingFlags.Public) != null) f.SetValue(null, null);
		// Without this the old prefs object would stay, and the new folder's file would never be
		// read.
		typeof(cMasterPrefs).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Program.Run(new StringReader("wait 1\n"), new StringWriter());
		CloseDialogs();
	}
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }
