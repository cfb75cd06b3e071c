/*
 * Event type that carries asset bundle initialization progress.
 */
namespace TaldeTec
{
    
    
    public class InitAssetBundlesProgressChangeEvent : InitAssetBundlesProgressChangeEventBase
    {
    }
}
