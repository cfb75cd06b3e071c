/*
 * Singleton MonoBehaviour that keeps one AwardDto between SetAward and GetAward; GetAward returns
 * null until set, and each Awake replaces Instance.
 */
using TaldeTec;
using UnityEngine;

//用于传递某一个奖励实例
namespace FensaBex.TaldeTec.View
{
    public class AwardDetailsHelp : MonoBehaviour
    {
        public static AwardDetailsHelp Instance { get; private set; }

        private AwardDto mAwardDto { get; set; }

        public void Awake()
        {
            Instance = this;
        }

        public void SetAward(AwardDto award)
        {
            this.mAwardDto = award;
        }

        public AwardDto GetAward()
        {
            return mAwardDto;
        }
    }
}
