/*
 * Event type published when asset bundle initialization completes.
 */
namespace TaldeTec
{
    
    
    public class InitAssetBundlesFinished : InitAssetBundlesFinishedBase
    {
    }
}
