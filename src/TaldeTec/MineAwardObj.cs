/*
 * Concrete mine-award view class; all behaviour comes from MineAwardObjBase.
 */
using UnityEngine;

namespace TaldeTec
{
    public class MineAwardObj : MineAwardObjBase
    {
    }
}
