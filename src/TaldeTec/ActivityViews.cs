/*
 * Empty subclass of ActivityViewsBase that adds no members of its own.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ActivityViews : ActivityViewsBase
    {
       
    }
}
