/*
 * Keeps the mail list view model in step with the server. InitializeEmail stores the view model
 * and loads the list, and Setup subscribes handlers for the refresh, claim-award, delete-all and
 * read events. Each handler awaits one EmailServicer call and, on success, reloads through
 * RefreshEmails. RefreshEmails rebuilds EmailItems from the returned DTOs and publishes
 * RefreshEmailViewEvent and RefreshMainEmailRedPointEvent. Every handler shares _emailViewModel,
 * so RefreshEmails does nothing until InitializeEmail has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

namespace TaldeTec
{
    public class EmailController : EmailControllerBase
    {
        /// <summary>
        /// Set by InitializeEmail; RefreshEmails returns early while it is null, and the delete and
        /// claim-all handlers read its EmailItems directly.
        /// </summary>
        EmailViewModel _emailViewModel;
        /// <summary>
        /// Labels picked by GetTimeStr by index: 0 for the same calendar day, 1 for under a day
        /// apart on a different day, 2 a format taking a day count, 3 for up to 30 days, 4 beyond
        /// that.
        /// </summary>
        private readonly string[] _timeStrFormat = new string[]
        {
            "今天","昨天","{0}天前","一周前","一个月前"
        };
        public EmailController()
        {
        }

        /// <summary>
        /// Injected by the container; every handler awaits one of its server calls.
        /// </summary>
        [Inject] public EmailServicer EmailServicer { get; set; }
        public override void Setup()
        {
            base.Setup();
            // Each subscription routes a published event to an async void handler, so the stream
            // does not wait for one server call to finish before delivering the next event.
            this.OnEvent<RefreshEmailsEvent>().Subscribe(RefreshEmails);
            this.OnEvent<GetEmailAwardsEvent>().Subscribe(GetEmailAwardsHandle);
            this.OnEvent<DeleteAllEmaiLEvent>().Subscribe(DeleteAllEmail);
            this.OnEvent<ReadEmailEvent>().Subscribe(ReadEmailHandle);
        }

        public override void InitializeEmail(EmailViewModel viewModel)
        {
            base.InitializeEmail(viewModel);
            // Stored before RefreshEmails is called, because RefreshEmails returns at once on a
            // null view model.
            _emailViewModel = viewModel;
            RefreshEmails(null);
        }

        async void ReadEmailHandle(ReadEmailEvent evt)
        {
            bool isSucceed = await EmailServicer.ReadEmail(evt.EmailId);
            if (isSucceed)
            {
                RefreshEmails(null);
                Publish(new RefreshMainEmailRedPointEvent());
            }
        }

        async void GetEmailAwardsHandle(GetEmailAwardsEvent evt)
        {
            bool IsSucceed;
            if (evt.IsGetAll)
            {
                IsSucceed = await EmailServicer.GetAllAward();
                // Built from the current EmailItems before RefreshEmails rebuilds them below, so
                // it holds the unread items as they stood before the claim, whatever the call
                // returned.
                var emails = new List<EmailItemViewModel>();
                foreach (var emailItem in _emailViewModel.EmailItems)
                {
                    if (emailItem.IsRead) continue;
                    var email = this.CreateViewModel<EmailItemViewModel>();
                    email.MailId = emailItem.MailId;
                    email.IsRead = emailItem.IsRead;
                    email.Awards = emailItem.Awards;
                    email.Time = emailItem.Time;
                    email.Content = emailItem.Content;
                    email.EmailAward = emailItem.EmailAward;
                    email.Title = emailItem.Title;
                    emails.Add(email);
                }
                Publish(new GetAllEmailEvent()
                {
                    Emails = emails
                });
            }
            else
            {
                // Single-mail path: the caller's callback and RefreshEmailDetailEvent both receive
                // the result, failure included.
                IsSucceed = await EmailServicer.GetAwards(evt.EmailId);
                evt.Callback?.Invoke(IsSucceed);
                Publish(new RefreshEmailDetailEvent()
                {
                    Succeed = IsSucceed
                });
            }

            if (IsSucceed)
            {
                RefreshEmails(null);
                Publish(new RefreshMainEmailRedPointEvent());
            }

        }

        async void DeleteAllEmail(DeleteAllEmaiLEvent evt)
        {
            bool isSucceed = await EmailServicer.ClearAllEmail();

            // The local list is cleared only when the server reports success; the published event
            // then carries an empty list with IsCanGet left at false.
            if (isSucceed)
            {
                _emailViewModel.EmailItems.Clear();
                Publish(new RefreshEmailViewEvent()
                {
                    EmailItems = _emailViewModel.EmailItems.ToList(),
                });
            }
        }

        async void RefreshEmails(RefreshEmailsEvent evt)
        {
            // Covers a RefreshEmailsEvent that arrives before InitializeEmail.
            if (_emailViewModel == null) return;
            List<EmailDto> emails = await EmailServicer.GetUserMails();    
            // Cleared after the await, so the old list stays until the server answers; a null
            // response leaves it empty.
            _emailViewModel.EmailItems.Clear();
            bool isCanGet = false;
            if (emails!=null)
            {
                foreach (var email in emails)
                {
                    EmailItemViewModel item = this.CreateViewModel<EmailItemViewModel>();
                    // Becomes true once any returned mail is unread and stays true for the rest of
                    // the loop.
                    if (!email.IsRead&&!isCanGet)
                    {
                        isCanGet = true;
                    }
                    item.MailId = email.Id;
                    item.IsRead = email.IsRead;
                    item.Title = email.Title;
                    item.Content = email.Content;
                    // Each award DTO becomes its own EmailAwardViewModel, with the enum Type
                    // stored as its int value.
                    foreach (var emailItem in email.EmailAwards)
                    {
                        EmailAwardViewModel emailAward = this.CreateViewModel<EmailAwardViewModel>();
                        emailAward.ItemId = emailItem.Id;
                        emailAward.Num = emailItem.Num;
                        emailAward.IconName = emailItem.IconName;
                        emailAward.Type = (int) emailItem.Type;
                        item.EmailAward.Add(emailAward);
                    }
                    if (email.ExpiryTime != null)
                        item.LeftTime = (email.ExpiryTime.Value - DateTime.Now).Days;
                    if (email.SendTime.HasValue)
                        item.Time = GetTimeStr(DateTime.Now,email.SendTime.Value);
                    _emailViewModel.EmailItems.Add(item);
                }

            }

            // Published even when the server returned null, so the view still receives the empty
            // list.
            Publish(new RefreshEmailViewEvent()
            {
                EmailItems = _emailViewModel.EmailItems.ToList(),
                IsCanGet = isCanGet
            });
            Publish(new RefreshMainEmailRedPointEvent());
        }

        string GetTimeStr(DateTime curTime, DateTime time)
        {
            // Whole days between the times, truncated: 30 hours apart gives 1.
            var dis = (curTime - time).Days;
            if (dis == 0)
            {
                // Under a full day apart, only the Day field decides: 23:00 to 01:00 the next
                // morning gives index 1.
                return _timeStrFormat[curTime.Day == time.Day ? 0 : 1];
            }
            // A send time later than curTime gives a negative dis, which also lands here.
            if (dis <= 7)
            {
                // Shows dis + 1, so 1 day apart displays 2 and 7 days displays 8.
                return string.Format(_timeStrFormat[2],dis + 1);
            }
            if (dis <= 30)
            {
                return _timeStrFormat[3];
            }
            return _timeStrFormat[4];
        }

    }
}
