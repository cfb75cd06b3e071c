using AltaRa.DTO;
using User.Managers.CaveRecording;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

/// <summary>
/// 通知添加热门地点
/// </summary>
public class AddPopularPlacesEvent
{
}
