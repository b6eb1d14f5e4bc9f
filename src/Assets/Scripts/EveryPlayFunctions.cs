/*
 * Wraps the Everyplay SDK's static recording, metadata, thumbnail and sharing calls in virtual
 * instance methods. Each method forwards its arguments unchanged and returns the SDK's answer
 * where it has one. The class keeps no state of its own, so every query reflects the SDK's current
 * state.
 */
using UnityEngine;

[System.Serializable]
public class EveryPlayFunctions : MonoBehaviour
{
    //replay recording through the Everyplay SDK
    public virtual void StartRecording()
    {
        Everyplay.StartRecording();
    }

    public virtual void StopRecording()
    {
        Everyplay.StopRecording();
    }

    public virtual void PauseRecording()
    {
        Everyplay.PauseRecording();
    }

    public virtual void ResumeRecording()
    {
        Everyplay.ResumeRecording();
    }

    public virtual bool IsRecording()
    {
        return Everyplay.IsRecording();
    }

    public virtual bool IsPaused()
    {
        return Everyplay.IsPaused();
    }

    public virtual bool IsRecordingSupported()
    {
        return Everyplay.IsRecordingSupported();
    }

    public virtual void SetMetadata(string key, object value)
    {
        // Key and value reach the SDK exactly as given, with no check on either.
        Everyplay.SetMetadata(key, value);
    }

    public virtual void TakeThumbnail()
    {
        Everyplay.TakeThumbnail();
    }

    //share the last replay
    public virtual void ShareVideo()
    {
        Everyplay.ShowSharingModal();
    }
}
