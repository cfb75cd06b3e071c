/*
 * Screen wrapper around ActivityView. Init finds the view and the back button through a
 * GameObjectRef. SetArgs reads an optional starting tab index from the open arguments and applies
 * it both to the view and to the tab toggles. The back button plays an exit sound and closes this
 * screen through GuiManager. Init must run before SetArgs and Cleanup, because both use the fields
 * it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    /// <summary>
    /// GUIView for ActivityViewModel
    /// </summary>
    public class ActivityGui : BaseGui
    {

        private ActivityView _activityView;
        private GameObject _backBtn;

        /// <summary>
        /// -1 means no starting tab was requested.
        /// </summary>
        private int defaultIndex = -1;


        public override void Init()
        {
            base.Init();
            GameObjectRef goRef = base.transform.GetComponent<GameObjectRef>();

            _activityView = goRef["view"].GetComponent<ActivityView>();
            _backBtn = goRef["BackBtn"].gameObject;

            // This subscription is removed in Cleanup, so each Init should be paired with one
            // Cleanup.
            EventTriggerListener.Get(_backBtn).OnClick += OnClickBack;
        }

        public override void Open()
        {
            base.Open();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            if (args.Length > 0)
            {
                // The first argument is turned to text and parsed, so a non-numeric argument makes
                // int.Parse throw.
                defaultIndex = int.Parse(args[0].ToString());
            }
            else
            {
                defaultIndex = -1;
            }

            // With no index argument, the screen keeps whatever tab it already shows.
            if (defaultIndex != -1)
            {
                SetViewIndex(defaultIndex);
                SetDefaultTog(defaultIndex);
            }
        }

        public override void Cleanup()
        {
     
            base.Cleanup();
            Debug.Log("Cleanup");
            EventTriggerListener.Get(_backBtn).OnClick -= OnClickBack;

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }
        /// <summary>
        /// 设置ViewModel的下标，触发视图
        /// </summary>
        public void SetViewIndex(int index)
        {
            // Before a view model exists, the index goes into the serialized _index, which
            // InitializeViewModel copies into the model. Once a model exists, setting its index
            // fires the indexChanged binding instead.
            if (_activityView.Activity == null)
            {
                _activityView._index = index;
            }
            else
            {
                _activityView.Activity.index = index;
            }
        }

        private void SetDefaultTog(int index)
        {
            GameObjectRef goRef = base.transform.GetComponent<GameObjectRef>();

            Transform cacheTrans = goRef["Btns"].transform;
            // The toggle is matched by child position, and non-toggle children still count. For
            // example, index 2 turns on only the child at position 2 (the third), if it has a
            // Toggle, and turns off every other Toggle.
            for (int i = 0; i < cacheTrans.childCount; i++)
            {
                Transform temp = cacheTrans.GetChild(i);
                if(temp.GetComponent<Toggle>() != null)
                {
                    cacheTrans.GetChild(i).GetComponent<Toggle>().isOn = (i == index);
                }
            }
        }

        private void SetDefaultActivity(int index)
        {

            // Redraws the panel directly without changing the view model's index.
            _activityView.UpdateView(index);

        }

        void OnClickBack(GameObject obj)
        {
            // The handler is registered only on _backBtn, but it still checks the clicked object
            // before closing.
            if(obj == _backBtn)
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            }
        }
    }
}
