using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

 /// <summary>
 /// 刷新笔记数量事件
 /// </summary>
public class RefreshNoteNumEvent
{
}
