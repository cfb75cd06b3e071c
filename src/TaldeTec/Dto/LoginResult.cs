/*
 * Plain data holder with public fields for a login response: the Abp login and result types, plain
 * and encrypted access tokens, token lifetime in seconds, user id and login count.
 */
using Abp.Authorization;
using Abp.Zero;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TaldeTec.Dto
{
    public class LoginResult
    {
        public AbpLoginType AbpLoginType;
        public AbpLoginResultType AbpLoginResultType;
        public string AccessToken;
        public string EncryptedAccessToken;
        /// <summary>
        /// 用这个token要多久才会过期
        /// </summary>
        public int ExpireInSeconds;
        public long UserId;
        public int LoginTimes; 

    }
}
