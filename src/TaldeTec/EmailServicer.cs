/*
 * Wraps the mail endpoints for EmailController. Each async method sends one GET or POST through
 * the injected RestService and returns the Result of the AbpRestResult envelope. EmailDto and
 * EmailItemDto are the shapes the mail list is read into, and EmailController turns them into view
 * models. Success is whatever bool the server sends back; nothing here retries or caches.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.Rendering;

namespace TaldeTec
{
    public class EmailDto
    {
        public int Id { get; set; }
        public EmailType Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Enumerated by EmailController to build one award view model per entry.
        /// </summary>
        public Boo.Lang.List<EmailItemDto> EmailAwards { get; set; }
        /// <summary>
        /// Nullable; EmailController sets an item's Time label only when this has a value, and
        /// LeftTime only when ExpiryTime does.
        /// </summary>
        public DateTime? SendTime { get; set; }
        public DateTime? ExpiryTime { get; set; }
        public bool IsRead { get; set; }
    }

    public class EmailItemDto
    {
        public int Id { get; set; }
        public EmailAwardType Type { get; set; }
        public string IconName { get; set; }
        public int Num { get; set; }
    }

    public class EmailServicer : SystemService
    {
        /// <summary>
        /// Each method hands its path to this service unchanged.
        /// </summary>
        [Inject] public RestService RestService { get; set; }
        public async Task<List<EmailDto>> GetUserMails()
        {
            List<EmailDto> emailItems = null;
            AbpRestResult<List<EmailDto>> restResult = await RestService.Get<List<EmailDto>>("/services/app/Email/GetUserEmails");
            emailItems = restResult.Result;
            return emailItems;
        }

        /// <summary>
        /// 查看领取附件
        /// </summary>
        /// <param name="emailId"></param>
        /// <returns></returns>
        public async Task<bool> GetAwards(int emailId)
        {
            bool result = false;
            // The mail id goes in the query string of a GET, and the server's bool becomes the
            // result.
            AbpRestResult<bool> restResult = await RestService.Get<bool>($"/services/app/Email/GetAward?emailId={emailId}");
            result = restResult.Result;
            return result; 
        }

        /// <summary>
        /// 领取所有附件
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetAllAward()
        {
            bool result = false;
            AbpRestResult<bool> restResult = await RestService.Get<bool>($"/services/app/Email/GetAllEmailAward");
            result = restResult.Result;
            return result;
        }

        /// <summary>
        /// 清空已读邮件
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ClearAllEmail()
        {
            bool result = false;
            // A POST with only a path; EmailController clears its whole local list when this
            // returns true.
            AbpRestResult<bool> restResult = await RestService.Post<bool>("/services/app/Email/ClearAllEmail");
            result = restResult.Result;
            return result;
        }

        /// <summary>
        /// 查看邮件
        /// </summary>
        /// <param name="emailId">邮件编号</param>
        /// <returns></returns>
        public async  Task<bool> ReadEmail(int emailId)
        {
            bool result = false;
            // Marks one mail read through a POST with the id in the query string; EmailController
            // reloads the list on success.
            AbpRestResult<bool> restResult = await RestService.Post<bool>($"/services/app/Email/ReadEmail?emailId={emailId}");
            result = restResult.Result;
            return result;
        }

        public async Task<bool> HasEmail()
        {
            bool result = false;
            AbpRestResult<bool> restResult = await RestService.Get<bool>("/services/app/Email/GetHasEmail");
            result = restResult.Result;
            return result;
        }
    }
}
