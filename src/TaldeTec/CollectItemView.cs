/*
 * Row view for one collect item. SetViewModel binds the item, its exchange reward and its material
 * list, and grays the get button unless the state is CanGet. Clicking the button publishes an
 * ExchangeItemEvent carrying the item's exchange id. Each ExchangeSucceedEvent received while the
 * view lives shows a hint.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CollectItemView : CollectItemViewBase
    {
        public ExchangeItemView ExchangeItemView;
        [SerializeField]
        private Image _getBtnBg;
        [SerializeField]
        private ItemList _materialItems;
        [SerializeField]
        private Material _grayMaterial;

        public void Awake()
        {
            EventTriggerListener.Get(_getBtnBg.gameObject).OnClick += Get_OnClick;
            // The subscription is tied to this view's lifetime through DisposeWith.
            this.OnEvent<ExchangeSucceedEvent>().Subscribe(GetSucceedHandle).DisposeWith(this);
        }

        private void GetSucceedHandle(ExchangeSucceedEvent evt)
        {
            this.Publish(new ShowHintCommand("兑换成功，请前往我的奖励界面查收"));
        }


        private void Get_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            
            // In state zero the click sound still plays, but the click then does nothing more.
            if (CollectItem.CollectState == 0)
            {
                return;
            }
            this.Publish(new ExchangeItemEvent()
            {
                CollectExchangeId = CollectItem.CollectExchangeId,
            });
        }

        public void SetViewModel(CollectItemViewModel vm)
        {
            ViewModelObject = vm;
            ExchangeItemView.ViewModelObject = CollectItem.ExchangeItem;
            // Cleared first because the table callback can hand this same view a different model.
            _materialItems.Reset();
            for (int i = 0; i < vm.Materials.Count; i++)
            {
                _materialItems.RefreshData(i, vm.Materials[i], (index, data, obj) =>
                {
                    var cmv = obj.GetComponent<CollectMaterialView>();
                    cmv.ViewModelObject = vm.Materials[index];
                });
            }
            var state = (CollectExchangeState) CollectItem.CollectState;
            _getBtnBg.material = state == CollectExchangeState.CanGet ? null : _grayMaterial;
        }
    }
}
