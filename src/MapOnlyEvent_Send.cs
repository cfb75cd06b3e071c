/// <summary>
/// define the map only event Sends
/// </summary>
public class MapOnlyEvent_Send
{
    /// <summary>
    /// The three fields are plain storage without validation, so any int, including zero or
    /// negative, is kept as given.
    /// </summary>
    private int type;
    private int typeId;
    /// <summary>
    /// Stays false until Open is assigned.
    /// </summary>
    private bool open;

    public int Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }
    public int TypeId
    {
        get
        {
            return typeId;
        }
        set
        {
            typeId = value;
        }
    }
    public bool Open
    {
        get
        {
            return open;
        }
        set
        {
            open = value;
        }
    }
}
