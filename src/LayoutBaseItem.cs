/*
 * Stores an item height behind a plain property and offers an empty virtual OnHeight hook for
 * subclasses.
 */
using uFrame.Kernel;
using UnityEngine;

public class LayoutBaseItem : uFrameComponent
{
    private float itemHeight;

    public float ItemHeight
    {
        get
        {

            return itemHeight;
        }
        set
        {
            itemHeight = value;
        }
    }
    public virtual void OnHeight()
    { }
}
