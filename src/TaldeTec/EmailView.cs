/*
 * Shows the detail of one email: title, body, remaining claim time, a row of award items and a
 * claim button. SetDetailView fills the view from an item view model and records the mail id and
 * read state. A click on the button calls GetAward, which publishes a claim event carrying
 * GetCallback. When a RefreshEmailDetailEvent reports success, the handler switches the view to
 * its claimed state. Award items are pooled: instances are reused by index, and those beyond the
 * current count stay hidden.
 */
using System;
using System.Collections.Generic;
using uFrame;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using UniRx;
using FensaBex.Common;

namespace TaldeTec
{
    public class EmailView : EmailViewBase
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _content;
        [SerializeField] private Text _leftTime;
        [SerializeField] private Image _getBtnImage;
        [SerializeField] private Material _grayMat;
        [SerializeField] private Text _getBtnText;
        [SerializeField] private GameObject _awardPrefab;
        private RectTransform _awardsParent;

        private bool _isRead;
        private int _emailId;

        public Action<bool> GetCallback;

        private readonly string[] _getBtnStr = new[] {"领取", "已领取"};

        private readonly List<EmailAwardItem> _awardsShow=new List<EmailAwardItem>(); 

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            this.OnEvent<RefreshEmailDetailEvent>().Subscribe(RefreshViewHandle).DisposeWith(this);
            // The button image doubles as the click target, and the lambda ignores the clicked
            // object.
            EventTriggerListener.Get(_getBtnImage.gameObject).OnClick += o => GetAward();
            // Awards are created under the prefab's own parent, so that parent is what gets moved
            // to center the row.
            _awardsParent = _awardPrefab.transform.parent.GetComponent<RectTransform>();
        }

        public void SetDetailView(EmailItemViewModel vm)
        {
            // An email with no awards hides the award row, the time label and the button by
            // scaling them to zero rather than deactivating them.
            _awardsParent.localScale = vm.EmailAward.Count == 0 ? Vector3.zero : Vector3.one;
            _leftTime.transform.localScale = vm.EmailAward.Count == 0 ? Vector3.zero : Vector3.one;
            _getBtnImage.transform.localScale = vm.EmailAward.Count == 0 ? Vector3.zero : Vector3.one;

            _emailId = vm.MailId;
            _title.text = vm.Title;
            _content.text = vm.Content;
            _leftTime.text = string.Format("剩余领取时间：{0}天", vm.LeftTime);
            _leftTime.gameObject.SetActive(!vm.IsRead);
            _isRead = vm.IsRead;
            // The gray material marks an already claimed button, and null restores the default
            // material.
            _getBtnImage.material = _isRead ? _grayMat : null;
            // The first label is shown while the award can still be claimed, the second once it
            // has been.
            _getBtnText.text = !_isRead ? _getBtnStr[0] : _getBtnStr[1];

            SetAwards(vm.EmailAward);
        }

        public void GetAward()
        {
            // _isRead acts as the claimed flag, so a click after a successful claim only logs.
            if(!_isRead)
            {
                AudioManager.Instance.PlayAudio("gold");
                // The view does not change state here. It waits for RefreshEmailDetailEvent to
                // confirm the claim.
                this.Publish(new GetEmailAwardsEvent() {EmailId = _emailId,Callback = GetCallback});
            }
            else
                Debug.Log("已领取");
        }

        private void RefreshViewHandle(RefreshEmailDetailEvent evt)
        {
            // A failed claim leaves the button claimable and the view unchanged.
            if (evt.Succeed)
            {
                _isRead = true;
                _getBtnImage.material = _grayMat;
                if(_leftTime!=null)
                    _leftTime.gameObject.SetActive(false);
                _getBtnText.text = _getBtnStr[1];
            }
        }

        async private void SetAwards(ModelCollection<EmailAwardViewModel> awards)
        {
            // Every pooled item is hidden first, so items beyond the new award count stay hidden.
            foreach (var item in _awardsShow)
            {
                item.gameObject.SetActive(false);
            }

            for (int i = 0; i < awards.Count; i++)
            {
                var award = awards[i];
                var itemId = award.Num;
                CreateAwardItem(i, itemId);
            }

            var pos = _awardsParent.anchoredPosition;
            // Shifts the row left by half its span, with 132 units per item. Three awards give
            // -(3-1)*132*0.5 = -132, and one award gives 0.
            pos.x = -(awards.Count - 1)*132*0.5f;
            _awardsParent.anchoredPosition = pos;
        }

        private void CreateAwardItem(int index,int num,Texture2D tex=null)
        {
            EmailAwardItem item;
            // Reuse the pooled item at this index if one exists. Otherwise instantiate a new one
            // and append it, which keeps the list index equal to the award index.
            if (_awardsShow.Count > index)
            {
                item = _awardsShow[index];
            }
            else
            {
                item = Instantiate(_awardPrefab).GetComponent<EmailAwardItem>();
                // Passing false keeps the prefab's local layout under the new parent.
                item.transform.SetParent(_awardPrefab.transform.parent, false);
                _awardsShow.Add(item);
            }

            item.Num.text = num.ToString();

            item.gameObject.SetActive(true);
        }
    }
}
