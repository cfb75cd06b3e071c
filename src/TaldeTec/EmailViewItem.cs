/*
 * Draws one row of the email list and reports clicks on it. SetViewModel stores the item view
 * model and sets the text, unread dot, colors and which of two read icons is visible. The click
 * handler forwards Index through OnClick. For an email with no awards, it also marks the email
 * read and publishes ReadEmailEvent. SetViewModel must run before the first click, because the
 * handler reads the stored view model.
 */
using System;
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
    public class EmailViewItem : EmailViewItemBase
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _time;
        [SerializeField] private GameObject _redPoint;
        [SerializeField] private GameObject _onclickGo;
        [SerializeField] private Color _readColor;
        [SerializeField] private Color _unReadColor;
        [SerializeField] private GameObject[] _readIcons;
        public int Index { private get; set; }
        public Action<int> OnClick;

        private EmailItemViewModel _emailItemViewModel;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            EventTriggerListener.Get(_onclickGo).OnClick += o =>
            {
                if (OnClick != null)
                    OnClick(Index);
                // Only emails without awards are marked read on click. Those with awards keep
                // their read state.
                if (_emailItemViewModel.EmailAward.Count == 0)
                {
                    _emailItemViewModel.IsRead = true;
                    this.Publish(new ReadEmailEvent() {EmailId = _emailItemViewModel.MailId});
                }
            };
        }

        public void SetViewModel(EmailItemViewModel vm)
        {
            _emailItemViewModel = vm;
            _title.text = vm.Title;
            _time.text = vm.Time;
            _redPoint.SetActive(!vm.IsRead);
            _title.color = vm.IsRead ? _unReadColor : _readColor;
            _time.color = vm.IsRead ? _unReadColor : _readColor;
            // Exactly one of the two icons shows: index 0 when read, index 1 when unread. The
            // array needs at least two entries.
            _readIcons[0].transform.localScale = vm.IsRead ? Vector3.one : Vector3.zero;
            _readIcons[1].transform.localScale = !vm.IsRead ? Vector3.one : Vector3.zero;
        }
    }
}
