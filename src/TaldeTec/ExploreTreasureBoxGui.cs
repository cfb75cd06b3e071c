/*
 * Treasure box dialog. SetArgs takes an explore point id from args[0] and asks AwardService to add
 * a box for it. It stores the returned user box id through SetBox, which also chooses between the
 * package and close buttons and publishes award refresh events. Opening calls UseTreasureBox with
 * the stored id. A non-zero item id closes this dialog and publishes a show-award event that
 * carries whether the close button is active.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class ExploreTreasureBoxGui : BaseGui
    {
        private int _boxId;
        private GameObject _packageBtn;
        private GameObject _closeBtn;


        public override void Init()
        {
            base.Init();
            var refs = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _packageBtn = refs["PackageBtn"];
            _closeBtn = refs["CloseBtn"];
            EventTriggerListener.Get(refs["OpenBtn"]).OnClick += OpenBox_OnClick;
            EventTriggerListener.Get(refs["PackageBtn"]).OnClick += PackageBtn_OnClick;
            EventTriggerListener.Get(_closeBtn).OnClick += CloseBtn_OnClick;
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            if (args.Length == 0) return;
            var boxId = (int) args[0];
            print("宝箱探索点Id: " + boxId);
            var userBox = await AwardService.Instance.AddExploreTreasureBox(boxId);
            // The explore point id is replaced by the user box id from the service, so _boxId
            // holds the box id.
            boxId = userBox.Id;
            SetBox(boxId);
        }

        public void SetBox(int boxId, bool isPackage = false)
        {
            _boxId = boxId;
            // isPackage true shows only the close button; false shows only the package button.
            _packageBtn.SetActive(!isPackage);
            _closeBtn.SetActive(isPackage);

            Publish(new RefreshAwardsEvent());
            Publish(new RefreshMineAwardEvent());
        }

        private async void OpenBox_OnClick(GameObject obj)
        {
            print("开奖: " + _boxId);
            var itemId = await AwardService.Instance.UseTreasureBox(_boxId);
            // A zero item id means no award was added, and the dialog stays open.
            if (itemId == 0) Debug.Log("未添加奖励");
            else
            {
                Debug.Log("添加奖励" + itemId);
                GuiManager.Instance.Close(this);
                Publish(new OpenShowAwardEvent {ItemId = itemId, IsPackag = _closeBtn.activeSelf});
                Publish(new RefreshMineAwardEvent());
            }
        }

        private void PackageBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }


        private void CloseBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
