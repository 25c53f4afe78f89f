// Stand-in for Everyplay (video recording and sharing): recording and face-cam sessions flip their
// state; face-cam permission is granted on a later frame; Show and the sharing dialog print.
using System;
using UnityEngine;

public static class Everyplay {
	static bool recording, faceCamSession;
	public static event Action RecordingStarted, RecordingStopped;
	public static event Action<bool> FaceCamRecordingPermission;

	internal static void Reset () {
		recording = faceCamSession = false;
		RecordingStarted = RecordingStopped = null;
		FaceCamRecordingPermission = null;
	}

	/// <summary>
	/// Always true here, whereas Everyplay answers according to the device and platform.
	/// </summary>
	public static bool IsSupported () { return true; }
	public static bool IsRecording () { return recording; }

	public static void StartRecording () {
		recording = true;
		Debug.Log("[everyplay] recording");
		if (RecordingStarted != null) RecordingStarted();
	}

	public static void StopRecording () {
		recording = false;
		Debug.Log("[everyplay] recording stopped");
		if (RecordingStopped != null) RecordingStopped();
	}

	public static void Show () { Debug.Log("[everyplay] showing the recorded videos"); }
	public static void ShowSharingModal () { Debug.Log("[everyplay] share the last recording"); }

	public static void FaceCamRequestRecordingPermission () {
		Host.Later(() => { if (FaceCamRecordingPermission != null) FaceCamRecordingPermission(true); });
	}

	public static bool FaceCamIsSessionRunning () { return faceCamSession; }

	public static void FaceCamStartSession () {
		faceCamSession = true;
		Debug.Log("[everyplay] face cam on");
	}

	public static void FaceCamStopSession () {
		faceCamSession = false;
		Debug.Log("[everyplay] face cam off");
	}
}
