/*
 * Pairs a BaseGui with a flag recording whether that panel is open.
 */
using UnityEngine;
using FensaBex.Common;


public class BackLoadedGui
{
    public BaseGui basegui;
    public bool isOpen;
    public BackLoadedGui(BaseGui basegui, bool isOpen)
    {
        this.basegui = basegui;
        this.isOpen = isOpen;
    }

}
