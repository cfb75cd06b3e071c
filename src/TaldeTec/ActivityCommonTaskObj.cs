/*
 * Empty subclass of ActivityCommonTaskObjBase that adds no members of its own.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ActivityCommonTaskObj : ActivityCommonTaskObjBase
    {
        
    }
}
