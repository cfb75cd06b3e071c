using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Concrete empty-record view component; all of its behaviour comes from its base.
    /// </summary>
    public class RecordNullObj : RecordNullObjBase
    {
    }
}
