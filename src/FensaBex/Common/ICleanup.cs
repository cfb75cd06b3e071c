namespace FensaBex.Common
{
    /// <summary>
    /// Something that can undo its Init and be set up again (BaseGui).
    /// </summary>
    public interface ICleanup
    {
        void Cleanup();
    }
}
