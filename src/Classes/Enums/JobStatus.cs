namespace PSTUploadApplication.Classes.Enums
{
    /// <summary>
    /// The states an upload job moves through. A failed job is saved as Stopped.
    /// </summary>
    public enum JobStatus
    {
        New,
        Uploading,
        Stopped,
        Complete
    }
}
