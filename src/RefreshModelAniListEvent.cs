/*
 * Carries the rebuilt list of model animation entries to subscribers.
 */
using TaldeTec;
using System.Collections.Generic;

/// <summary>
/// 刷新模型动画列表事件
/// </summary>
public class RefreshModelAniListEvent
{
    public List<ModelDisplayAniViewModel> ModelAnis;
}
