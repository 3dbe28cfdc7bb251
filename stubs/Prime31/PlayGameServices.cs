// Stands in for the Google Play Games plug-in (PlayGameServices, GPGManager, GPGSnapshot,
// GPGSnapshotMetadata, GPGSnapshotConflictPolicy). Sign-in succeeds locally; scores and
// achievements are printed; a snapshot is kept as a file
// Application.persistentDataPath/PlayGamesSnapshots/<name>. Answers come in a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;

public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

public class GPGSnapshot
{
	public byte[] snapshotData;
}

public class GPGSnapshotMetadata { }

public static class PlayGameServices
{
	internal static bool signedIn;

	/// <summary>
	/// Sign-in always succeeds here, in a later frame, with no account or network; the real plug-in
	/// signs in through Google Play Games and can fail.
	/// </summary>
	public static void authenticate() { PluginRunner.Later(GPGManager.authenticated); }

	public static bool isSignedIn() { return signedIn; }

	public static void submitScore(string leaderboardId, long score, string scoreTag)
	{
		Record("submitScore " + leaderboardId + " " + score);
	}

	public static void unlockAchievement(string achievementId, bool showNotification)
	{
		Record("unlockAchievement " + achievementId);
	}

	static void Record(string call)
	{
		Debug.Log("Play Games: " + call);
	}

	static string SnapshotFile(string name) { return Path.Combine(Application.persistentDataPath, "PlayGamesSnapshots", name); }

	public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
	{
		string file = SnapshotFile(name);
		if (!signedIn) { PluginRunner.Later(() => GPGManager.saveFailed("not signed in")); return; }
		if (!createIfMissing && !File.Exists(file)) { PluginRunner.Later(() => GPGManager.saveFailed("no snapshot " + name)); return; }
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, data ?? new byte[0]);
		PluginRunner.Later(GPGManager.saved);
	}

	public static void loadSnapshot(string name)
	{
		string file = SnapshotFile(name);
		if (!signedIn) { PluginRunner.Later(() => GPGManager.loadFailed("not signed in")); return; }
		if (!File.Exists(file)) { PluginRunner.Later(() => GPGManager.loadFailed("no snapshot " + name)); return; }
		GPGSnapshot snapshot = new GPGSnapshot { snapshotData = File.ReadAllBytes(file) };
		PluginRunner.Later(() => GPGManager.loaded(snapshot));
	}

	public static void deleteSnapshot(string name)
	{
		string file = SnapshotFile(name);
		if (File.Exists(file)) File.Delete(file);
		Debug.Log("Play Games: deleteSnapshot " + name);
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<GPGSnapshot> loadSnapshotSucceededEvent;
	public static event Action<string> loadSnapshotFailedEvent;
	public static event Action saveSnapshotSucceededEvent;
	public static event Action<string> saveSnapshotFailedEvent;
	/// <summary>
	/// Nothing in this stub raises the three snapshot-list events, so handlers for them never run;
	/// the real plug-in raises them from its snapshot picker.
	/// </summary>
	public static event Action<GPGSnapshotMetadata> snapshotListUserSelectedSnapshotEvent;
	public static event Action snapshotListUserRequestedNewSnapshotEvent;
	public static event Action snapshotListCanceledEvent;

	internal static void authenticated()
	{
		PlayGameServices.signedIn = true;
		if (authenticationSucceededEvent != null) authenticationSucceededEvent("local player");
	}
	internal static void loaded(GPGSnapshot snapshot) { if (loadSnapshotSucceededEvent != null) loadSnapshotSucceededEvent(snapshot); }
	internal static void loadFailed(string error) { if (loadSnapshotFailedEvent != null) loadSnapshotFailedEvent(error); }
	internal static void saved() { if (saveSnapshotSucceededEvent != null) saveSnapshotSucceededEvent(); }
	internal static void saveFailed(string error) { if (saveSnapshotFailedEvent != null) saveSnapshotFailedEvent(error); }
}
