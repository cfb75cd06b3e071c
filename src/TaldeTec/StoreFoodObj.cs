/*
 * Adds nothing of its own; all behaviour comes from StoreFoodObjBase.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;
using FensaBex.Common;

namespace TaldeTec {
    public class StoreFoodObj:StoreFoodObjBase {
        
    }
}
