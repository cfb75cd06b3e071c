/*
 * A clickable task entry. SetId and SetStatus set which grade task it stands for and how it looks.
 * A click claims the reward when the status is Over and then refreshes the owning CommonTaskView
 * one second later.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class CommonTaskObj : CommonTaskObjBase,IPointerClickHandler
    {
        private int _gradeTaskId;
        private int _status;
        public Texture2D HaveTask;
        public Texture2D NotHaveTask;
        public GameObject GetAward;
        public Image ItemBg;
        public GameObject Point;
        public CommonTaskView CommonTaskView;

        public override void Awake()
        {
            base.Awake();
        }

        #region 认证奖励
        /// <summary>
        /// 领取奖励
        /// </summary>
        private async void GetAwardBtn()
        {
            // Only Over leads to a claim. NotOver logs and returns, and any other status, Complete
            // included, does nothing.
            if (_status == (int)MissionTaskStatus.NotOver)
            {
                print("不能领奖");
                return;
            }
            if (_status == (int)MissionTaskStatus.Over)
            {
                var num = GradeService.Instance.GetGradeTaskAward(_gradeTaskId);
                var result = await num;
                // A result of 0 from GetGradeTaskAward is treated as failure and skips the
                // refresh.
                if (result == 0)
                {
                    Toast.Instance.ShowMessage("领奖错误");
                    return;
                }
                // Invoke finds RefreshTask by its name string, so renaming that method silently
                // stops the delayed refresh.
                Invoke("RefreshTask", 1);

            }

        }

        /// <summary>
        /// 刷新任务
        /// </summary>
        void RefreshTask()
        {
            if (CommonTaskView != null)
            {
                AudioManager.Instance.PlayAudio("gold");
                CommonTaskView.RefreshTask();
            }
        }
        #endregion

        public void SetId(int id)
        {
            _gradeTaskId = id;
        }

        public void SetStatus(int n)
        {
            _status = n;
            // GetAward shows only for Complete and Point shows only for Over. The background uses
            // NotHaveTask only for NotOver and HaveTask for every other status.
            GetAward.SetActive(n==(int)MissionTaskStatus.Complete);
            if (n == (int)MissionTaskStatus.NotOver)
            {
                UnityUtils.ChangeImageSprite(ItemBg,NotHaveTask);
            }
            else
            {
                UnityUtils.ChangeImageSprite(ItemBg, HaveTask);
            }
            Point.SetActive(n==(int)MissionTaskStatus.Over);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GetAwardBtn();
        }
    }

}
