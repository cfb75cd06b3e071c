/*
 * Hosts the exploration event view. SetArgs hands the view the explore id and clears its refresh
 * key. A FreshExploreEvent received while this GUI is subscribed opens the next screen and closes
 * this one.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Assets.Code.Common.SimpleClasses;
using UnityEngine;
using Boo.Lang;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ExploreEventGui : BaseGui
    {
        [SerializeField]
        private ExploreEventMainView _view;

        private int _eventId;


        #region --系统方法--
        /// <summary>
        /// 初始化组件;
        /// </summary>
        public override void Init()
        {
            base.Init();
            
            // The subscription is disposed together with this GUI.
            this.OnEvent<FreshExploreEvent>().Subscribe(OpenEventHandle).DisposeWith(this);
        }

        /// <summary>
        /// 设置参数;
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            _view._ExploreId = int.Parse(args[0].ToString());

            // Clears FreshView on the main view when it exists, and otherwise the view's own
            // field.
            if (_view.ExploreEventMain == null)
            {
                _view._FreshView = string.Empty;
            }
            else {
                _view.ExploreEventMain.FreshView = string.Empty;
            }
        }

                
        #endregion

        private void OpenEventHandle(FreshExploreEvent evt)
        {
            var type = (ExploreType) evt.ExploreType;
            if (type==ExploreType.Normal&&evt.ExploreSubType==(int)ExploreNormalType.ThankYouLetter)
            {
                GuiManager.Instance.Open<ExploreTreasureBoxGui>(evt.ExploreId);
            }
            else
            {
                // Anything other than a thank-you letter goes to ExplorePreposeGui with the full
                // event; this GUI then closes in both cases.
                GuiManager.Instance.Open<ExplorePreposeGui>(evt);
            }
            GuiManager.Instance.Close(this);
        }

       
    }
}
