namespace TaldeTec
{
    /// <summary>
    /// Asks the main screen to switch to one of its panels.
    /// </summary>
    public class OpenMainPlaneEvent
    {
        public PlaneType PlaneType { get; set; }
    }
}
