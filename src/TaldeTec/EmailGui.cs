/*
 * Mail screen. Open publishes RefreshEmailsEvent, and the answering RefreshEmailViewHandle stores
 * the list, toggles the buttons and fills a TableView. The TableView is created on the first
 * refresh and reloaded afterwards. The get button collects unread mails into _getAll and walks
 * them one at a time through the detail view, with _curReadEmailIndex advancing only when an award
 * claim succeeds.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;
using FensaBex.Common;

namespace TaldeTec
{
    public class EmailGui : BaseGui
    {
        [SerializeField]
        private EmailView _view;

        /// <summary>
        /// 全部邮件
        /// </summary>
        private List<EmailItemViewModel> _emails;

        private List<EmailItemViewModel> _getAll;

        private TableView _emailTableView;

        private GameObject _emailTableGo;

        private GameObject _detailViewGo;

        private GameObject _getBntGo;

        private GameObject _deleteBtnGo;

        private GameObject _btnBottom;

        private GameObject _noEmailGo;
        
        /// <summary>
        /// True only for the first refresh after each Open; passed to ReLoad, then cleared.
        /// </summary>
        private bool _isInit;

        private int _curReadEmailIndex;
        
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
            
            _emailTableGo = refs["TableView"];
            _detailViewGo = refs["DetailView"];
            _getBntGo = refs["GetBtn"];
           
            _deleteBtnGo = refs["DeleteBtn"];
            _btnBottom = refs["BtnBottom"];
            _noEmailGo = refs["NoEmail"];
            
            EventTriggerListener.Get(_getBntGo).OnClick += o =>
            {
                _curReadEmailIndex = 0;
                // Snapshot of the unread mails at click time; a GetAllEmailEvent can replace it
                // afterwards.
                _getAll = _emails.FindAll(e => !e.IsRead);
                OpenAllAward();
            };
            
            

            EventTriggerListener.Get(_deleteBtnGo).OnClick += o =>
            {
                this.Publish(new DeleteAllEmaiLEvent());
            };

            // Closing the detail resumes the claim walk. If the last claim succeeded, the next
            // mail opens; if it failed, the same mail reopens. With no walk in progress (_getAll
            // null) it just closes.
            EventTriggerListener.Get(refs["DetailBackBtn"]).OnClick += o =>
            {
                _detailViewGo.transform.localScale = Vector3.zero;
                OpenAllAward();
            };
            
            EventTriggerListener.Get(refs["Mask"]).OnClick += o =>
            {
                _detailViewGo.transform.localScale = Vector3.zero;
                OpenAllAward();
            };

            this.OnEvent<RefreshEmailViewEvent>().Subscribe(RefreshEmailViewHandle).DisposeWith(this);
            this.OnEvent<GetAllEmailEvent>().Subscribe(p =>
            {
                _getAll = p.Emails;
            }).DisposeWith(this);
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new RefreshEmailsEvent());
            _isInit = true;
            // Clears any claim walk left from a previous visit.
            _getAll = null;
            _curReadEmailIndex = 0;
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this,"邮件");
        }
        
        private void RefreshEmailViewHandle(RefreshEmailViewEvent evt)
        {
            _emails = evt.EmailItems;
            // The get and delete buttons are mutually exclusive on IsCanGet, and both are hidden
            // for an empty list; the bottom bar and the empty notice swap on the same count.
            _getBntGo.transform.localScale = evt.IsCanGet && _emails.Count!=0 ? Vector3.one : Vector3.zero;
            _deleteBtnGo.transform.localScale = !evt.IsCanGet && _emails.Count != 0 ? Vector3.one : Vector3.zero;
            _btnBottom.transform.localScale = _emails.Count != 0 ? Vector3.one : Vector3.zero;
            _noEmailGo.transform.localScale = _emails.Count == 0 ? Vector3.one : Vector3.zero;
            if (_emailTableView == null)
            {
                _emailTableView = _emailTableGo.GetComponent<TableView>();
                _emailTableView.SetItemCallBack = SetEmailItem;
                _emailTableView.InitList(_emails.Count);
            }
            else
            {
                _emailTableView.ReLoad(_emails.Count,_isInit,true);
            }
            _isInit = false;
        }
        
        private void SetEmailItem(GameObject go,int index)
        {
            var item = go.GetComponent<EmailViewItem>();
            item.SetViewModel(_emails[index]);
            // The stored index is what the click handler uses to look up _emails.
            item.Index = index;
            item.OnClick += OnEmailItemClick;
        }
        
        private void OnEmailItemClick(int index)
        {
            _detailViewGo.transform.localScale = Vector3.one;
            EmailItemViewModel item = _emails[index];

            _view.SetDetailView(item);
        }

        void OpenAllAward()
        {
            // Stops once the index passes the end. E.g. with three unread mails, after three
            // successful claims the index is 3 and nothing more opens.
            if (_getAll != null && _getAll.Count > _curReadEmailIndex)
            {
               
                _detailViewGo.transform.localScale = Vector3.one;
                EmailItemViewModel item = _getAll[_curReadEmailIndex];
               
                _view.SetDetailView(item);
                // The callback is replaced on every call, so only the mail currently shown can
                // advance the index.
                _view.GetCallback = b =>
                {
                    if (b)
                    {
                        _curReadEmailIndex++;
                    }
                };
                
                _view.GetAward();
            }
        }
    }
}
