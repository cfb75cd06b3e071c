using AltaRa.DTO;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

/// <summary>
/// 通知添加热门地点
/// </summary>
public class AddPopularPlacesEvent
{
}
