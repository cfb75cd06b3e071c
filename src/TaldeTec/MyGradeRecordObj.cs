/*
 * Concrete grade-record view component; all of its behaviour comes from its base.
 */
using UnityEngine;

namespace TaldeTec
{
    public class MyGradeRecordObj : MyGradeRecordObjBase
    {
    }
}
