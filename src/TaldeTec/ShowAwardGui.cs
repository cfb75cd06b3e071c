/*
 * Award result dialog. SetItemId publishes the item id for display and picks the buttons: next and
 * package normally, or only close when isPackag is true. Every button closes this dialog, and the
 * package button also publishes an event to open the award knapsack after closing.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class ShowAwardGui : BaseGui
    {
        private GameObject _nextBtn;
        private GameObject _packagBtn;
        private GameObject _closeBtn;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _nextBtn = refs["NextBtn"];
            _packagBtn = refs["PackagBtn"];
            _closeBtn = refs["CloseBtn"];
            EventTriggerListener.Get(_nextBtn).OnClick += NextBtn_OnClick;
            EventTriggerListener.Get(_packagBtn).OnClick += PackagBtn_OnClick;
            EventTriggerListener.Get(_closeBtn).OnClick += CloseBtn_OnClick;
        }

        public void SetItemId(int id, bool isPackag = false)
        {
            Publish(new SetShowAwardEvent {ItemId = id});
            _nextBtn.SetActive(!isPackag);
            _packagBtn.SetActive(!isPackag);
            _closeBtn.SetActive(isPackag);
        }

        private void NextBtn_OnClick(GameObject obj)
        {
            print("Next");
            GuiManager.Instance.Close(this);
        }

        private void PackagBtn_OnClick(GameObject obj)
        {
            print("背包");
            // Passes null because the close handler ignores its argument.
            CloseBtn_OnClick(null);
            Publish(new OpenAwardKnapsackEvent());
        }

        private void CloseBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
