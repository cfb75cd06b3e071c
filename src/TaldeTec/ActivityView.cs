/*
 * Switches the activity panel among four sub-panels when the view model's index changes.
 * indexChanged, called by the base class binding, ignores indices of zero or below. For a positive
 * index it plays a click, publishes a refresh event when moving to the common-task panel from
 * another index, and calls UpdateView. UpdateView shows the children of ActivityViews whose name
 * contains the prefix for that index and hides the rest. If no child matches, it clones the
 * serialized template for that index, parents the clone under ActivityViews, and gives it a
 * back-reference to this view.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ActivityView : ActivityViewBase
    {
        /// <summary>
        /// Starts at 0, so the first positive index always counts as a change.
        /// </summary>
        private int _prevIndex;
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }

        public override void indexChanged(int arg1)
        {
            base.indexChanged(arg1);
            // Zero and negative values, including the -1 used for "no tab", select nothing and
            // play no sound.
            if (arg1 <= 0)
            {
                return;
            }
            AudioManager.Instance.PlayAudio("click");
            // The refresh is skipped when the same index is set again, but UpdateView still runs.
            if (_prevIndex != arg1)
            {
                RefreshCompentView(arg1);
            }

            UpdateView(arg1);
            _prevIndex = arg1;
        }
        
        public void UpdateView(int arg1)
        {
            // Maps 1 to 4 onto name prefixes; any other value gives an empty prefix, and the
            // method returns without changing any panel.
            string objPrefix = 
                arg1 == 1 ? "Activity_Invite" :
                arg1 == 2 ? "Activity_Share" : 
                arg1 == 3 ? "Activity_CommonTask":
                arg1 == 4?"Activity_OnlineReward":string.Empty;

            if(string.IsNullOrEmpty(objPrefix))
            {
                return;
            }
            

            bool hasActivity = false;
            for (int i = 0; i < this.ActivityViews.transform.childCount; i++)
            {
                var child = this.ActivityViews.transform.GetChild(i);
                // A substring match, so a clone named "Activity_Share(Clone)" still matches prefix
                // "Activity_Share" on later calls instead of another copy being created.
                if (child.name.IndexOf(objPrefix) != -1)
                {
                    hasActivity = true;
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }

            // Only the first visit to an index creates its panel; later visits find the clone by
            // name and just toggle visibility.
            if (!hasActivity)
            {
                ViewComponent cc = null;
                switch (arg1)
                {
                    case 1:
                        cc = Activity_Invite;
                        break;
                    case 2:
                        cc = Activity_Share;
                        break;
                    case 3:
                        cc = Activity_CommonTask;
                        break;
                    case 4:
                        cc = Activity_OnlineReward;
                        break;
                    default:
                        break;
                }
                if (cc == null)
                { return; }
                var obj = UnityEngine.Object.Instantiate(cc.gameObject);
                // Passing false keeps the template's local position, rotation and scale under the
                // new parent rather than its world placement.
                obj.transform.SetParent(ActivityViews.transform, false);
                // The new panel is moved to the end of the children, which makes it draw above its
                // siblings.
                obj.transform.SetAsLastSibling();
                SetCompentView(arg1, obj);
            }
        }

        private void SetCompentView(int arg1, UnityEngine.GameObject obj)
        {
            switch (arg1)
            {
                case 1:
                    // Each clone is expected to carry the component type of its template so that
                    // it can call back into this view.
                    obj.GetComponent<Activity_Invite>().View = this;
                    break;
                case 2:
                    obj.GetComponent<Activity_Share>().View = this;
                    break;
                case 3:
                    obj.GetComponent<Activity_CommonTask>().View = this;
                    break;
                case 4:
                    obj.GetComponent<Activity_OnlineReward>().View = this;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 刷新子组件视图
        /// </summary>
        private void RefreshCompentView(int n)
        {
            switch (n)
            {
                // Only the common-task panel (index 3) asks its content to refresh; the other
                // indices publish nothing.
                case 3:
                    Publish(new RefreshCommonTaskEvent());
                    break;
                default:
                    break;
            }
        }


    }
}
