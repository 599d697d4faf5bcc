// Stand-in for the Everyplay recording SDK: records nothing on screen, but keeps the recording
// state, raises its events and plays the person who shares the last recording.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
    // Whether this device can record.
    public static bool recordingSupported = true;
    public static Dictionary<string, object> metadata = new Dictionary<string, object>();

    public static event Action RecordingStarted;
    public static event Action RecordingStopped;
    public static event Action<int> UploadDidComplete;

    static bool recording;
    static bool hasRecording;
    static int lastUploadId;

    public static bool IsRecordingSupported() { return recordingSupported; }
    public static bool IsReadyForRecording() { return recordingSupported; }
    public static bool IsRecording() { return recording; }

    public static void StartRecording()
    {
        recording = true;
        metadata.Clear();
        Debug.Log("Everyplay recording started");
        if (RecordingStarted != null)
            RecordingStarted();
    }

    public static void StopRecording()
    {
        recording = false;
        hasRecording = true;
        Debug.Log("Everyplay recording stopped");
        if (RecordingStopped != null)
            RecordingStopped();
    }

    public static void SetMetadata(string key, object value)
    {
        metadata[key] = value;
        Debug.Log("Everyplay metadata " + key + " = " + value);
    }

    /// <summary>
    /// The upload completes at once, inside this call, with an id counted up from 1; the real modal
    /// waits for the person to share, and Everyplay gives the id.
    /// </summary>
    public static void ShowSharingModal()
    {
        if (!hasRecording)
            return;
        hasRecording = false;
        lastUploadId++;
        Debug.Log("Everyplay upload " + lastUploadId + " complete");
        if (UploadDidComplete != null)
            UploadDidComplete(lastUploadId);
    }
}
