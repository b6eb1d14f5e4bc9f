// Stands in for the Everyplay SDK's replay recorder and sharer (its static class Everyplay), not rebuilt:
// it keeps the recording state and the last recording's metadata, and its sharing modal prints them.
using System;
using System.Collections.Generic;

public static class Everyplay
{
    public static bool recording = false;
    public static bool paused = false;
    public static bool thumbnailTaken = false;
    public static Dictionary<string, object> metadata = new Dictionary<string, object>();

    //a new recording starts with no metadata and no thumbnail
    public static void StartRecording()
    {
        if (recording)
            return;

        recording = true;
        paused = false;
        thumbnailTaken = false;
        metadata.Clear();
    }

    public static void StopRecording()
    {
        recording = false;
        paused = false;
    }

    public static void PauseRecording()
    {
        paused = recording;
    }

    public static void ResumeRecording()
    {
        paused = false;
    }

    public static bool IsRecording()
    {
        return recording;
    }

    public static bool IsPaused()
    {
        return paused;
    }

    public static bool IsRecordingSupported()
    {
        // Always true here; the Everyplay SDK answers for the device it runs on.
        return true;
    }

    public static void SetMetadata(string key, object value)
    {
        metadata[key] = value;
    }

    public static void TakeThumbnail()
    {
        thumbnailTaken = true;
    }

    public static void ShowSharingModal()
    {
        List<string> fields = new List<string>();

        foreach (KeyValuePair<string, object> field in metadata)
            fields.Add(field.Key + "=" + field.Value);

        Console.WriteLine("Share replay: " + string.Join(", ", fields));
    }
}
