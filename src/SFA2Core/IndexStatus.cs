namespace SFA2Core
{
    /// <summary>
    /// The outcome of IndexBuilder.TryLoadIndex.
    /// </summary>
    public enum IndexStatus
    {
        SuccessfulRead,
        NotExists,
        Error
    }
}
