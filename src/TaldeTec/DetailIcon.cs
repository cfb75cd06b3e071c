/*
 * Concrete DetailIcon component; all its behaviour comes from DetailIconBase.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
using uFrame.IOC;

namespace TaldeTec
{
    public class DetailIcon : DetailIconBase {
    }
}
