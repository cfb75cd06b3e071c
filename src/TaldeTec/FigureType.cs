namespace TaldeTec
{
    /// <summary>
    /// Kinds of figure; the name is also the icon name ("Get" + name once explored). FigureDetailGuiView
    /// hides the AR button for type 0, the buildings.
    /// </summary>
    public enum FigureType
    {
        Building = 0,
        Object = 1,
        Wharf = 2,
        Lane = 3
    }
}
