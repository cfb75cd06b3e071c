/*
 * Concrete award view class; all behaviour comes from AwardObjBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class AwardObj : AwardObjBase
    {
    }
}
