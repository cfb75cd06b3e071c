/// <summary>
/// 是否第一次进入AR拍照
/// </summary>
public class IsFirstInArPhotoEvent
{
}
