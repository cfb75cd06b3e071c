/*
 * Concrete award-null view class; all behaviour comes from AwardNullObjBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class AwardNullObj : AwardNullObjBase
    {
    }
}
