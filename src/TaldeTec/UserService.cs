/*
 * Keeps the signed-in user's name, id, token and login count, and wraps the account, icon and
 * route REST calls made for that user. Name, id and token are restored from SettingService when
 * the service loads and are written back on each successful login or on logout. Every login method
 * posts JSON to a TokenAuth endpoint and uses LoginResult to turn the ABP result type into
 * success. On success it then calls SetUsernameAndToken, SetLoginTimes and SetLasetUserId in that
 * order. The static Instance stays null until Setup has run.
 */
using System;
using Abp.Authorization;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using FensaBex.Common;
using System.Threading.Tasks;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using TaldeTec.Dto;
using Random = System.Random;

namespace TaldeTec
{
    /// <summary>
    /// 用户服务
    /// </summary>
    public class UserService : SystemService
    {
        /// <summary>
        /// 静态实例
        /// </summary>
        public static UserService Instance;

        /// <summary>
        /// Rest服务
        /// </summary>
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// 设置服务
        /// </summary>
        [Inject]
        public SettingService SettingService { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }

            private set
            {
                // The setter is private, so only Loaded and SetUsernameAndToken change the name,
                // and BuglyAgent always gets the current value, including the empty string set on
                // logout.
                _userName = value;
                BuglyAgent.SetUserId(_userName);
            }
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; private set; }

        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginTimes { get; private set; }

        /// <summary>
        /// 第一次登陆
        /// </summary>
        /// <returns></returns>
        public bool FirstLogin()
        {
            // LoginTimes comes only from the server's login response and Loaded does not restore
            // it, so this is false after a restart with a saved token and after logout, when it is
            // 0.
            return LoginTimes == 1;
        }


        /// <summary>
        /// 设置实例
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            // Instance is a single static slot, so it holds whichever instance ran Setup last.
            Instance = this;
        }

        /// <summary>
        /// 加载
        /// </summary>
        public override void Loaded()
        {
            base.Loaded();

            // These restore the saved session, which lets IsLogin report true at startup without a
            // new login. LoginTimes stays at its default of 0.
            UserName = SettingService.UserName;
            UserId = SettingService.UserId;
            Token = SettingService.Token;
        }

        /// <summary>
        /// 获取掩饰的用户名
        /// </summary>
        /// <returns></returns>
        public string GetMaskUsername()
        {
            // Names shorter than 11 characters get the empty string, not a partial mask. For
            // example "ABCDEFGHIJK" gives "ABC****HIJK".
            if (string.IsNullOrEmpty(UserName) || UserName.Length < 11)
            {
                return string.Empty;
            }
            var stringBuilder = new StringBuilder(UserName);
            // Indices 3 through 6 inclusive replace four characters, and the length check above
            // makes sure they exist.
            for (var i = 3; i <= 6; i++)
            {
                stringBuilder[i] = '*';
            }
            return stringBuilder.ToString();
        }

        #region Resquest Method

        /// <summary>
        /// 请求验证码
        /// </summary>
        /// <param name="phoneNumber"></param>
        public async void RequestVerificationCode(string phoneNumber)
        {
            var urlParams = new Dictionary<string, string>();
            urlParams.Add("phoneNumber", phoneNumber);

            // The method is async void, so callers get no task to await, and the returned value is
            // not inspected.
            await RestService.Get<string>("/services/app/account/GetVerificationCode/", urlParams);
        }

        /// <summary>
        /// 通过验证码登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="code"></param>
        public async Task<LoginEventResult> LoginByCode(string username, string code)
        {
            var model = new
            {
                phoneNumber = username,
                code = code
            };
            var json = JsonConvert.SerializeObject(model);
            var result = await RestService.Post<LoginResult>("/TokenAuth/AuthenticateByCode", json);
            // A failed request leaves the stored session untouched and reports LoginTypeCode 0
            // rather than a server result type.
            var loginSuccess = false;
            if (!result.Success)
            {
                loginSuccess = false;
                return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = 0 };
            }

            // SetUsernameAndToken must run before SetLasetUserId, because the latter compares the
            // newly stored UserId with the last one saved.
            if (LoginResult(result))
            {
                var token = result.Result.AccessToken;

                SetUsernameAndToken(username, result.Result.UserId, token);
                SetLoginTimes(result.Result.LoginTimes);
                SetLasetUserId();
                loginSuccess = true;
            }
            else
            {
                loginSuccess = false;
            }
            // The raw ABP result type is cast to a byte so callers can tell failure reasons apart.
            // BindByThirdLogin compares it with 9 to pick its message.
            return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = (byte)result.Result.AbpLoginResultType };
        }


        private bool LoginResult(AbpRestResult<LoginResult> restResult)
        {
            // Only Success returns true. Every listed failure type and any unlisted value return
            // false, so the grouping of the cases does not change the outcome.
            switch (restResult.Result.AbpLoginResultType)
            {
                    
                case AbpLoginResultType.Success:
                    return true;
                case AbpLoginResultType.InvalidUserNameOrEmailAddress:
                case AbpLoginResultType.InvalidPassword:
                case AbpLoginResultType.UserIsNotActive:
                case AbpLoginResultType.InvalidTenancyName:
                case AbpLoginResultType.TenantIsNotActive:
                case AbpLoginResultType.UserEmailIsNotConfirmed:
                case AbpLoginResultType.UnknownExternalLogin:
                case AbpLoginResultType.UserPhoneNumberIsNotConfirmed:
                    return false;
                case AbpLoginResultType.LockedOut:
                    return false;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 通过密码登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public async Task<LoginEventResult> LoginByPassword(string username, string password)
        {
            // Same flow as LoginByCode, but the body names the user field usernameOrEmailAddress
            // and always sends rememberClient as true.
            var model = new
            {
                usernameOrEmailAddress = username,
                password = password,
                rememberClient = true
            };
            var json = JsonConvert.SerializeObject(model);
            var result = await RestService.Post<LoginResult>("/TokenAuth/Authenticate", json);

            var loginSuccess = false;
            if (!result.Success)
            {
                loginSuccess = false;
                return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = 0 };
            }

            if (LoginResult(result))
            {
                var token = result.Result.AccessToken;
                SetUsernameAndToken(username, result.Result.UserId, token);
                SetLoginTimes(result.Result.LoginTimes);
                SetLasetUserId();
                loginSuccess = true;
            }
            else
            {
                loginSuccess = false;
            }
            return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = (byte)result.Result.AbpLoginResultType };
        }


        /// <summary>
        /// 更改密码
        /// </summary>
        /// <param name="oldPassword">旧密码</param>
        /// <param name="newPassword">新密码</param>
        /// <returns></returns>
        public async Task<bool> UpdateUserPassword(string oldPassword, string newPassword)
        {
            var model = new
            {
                currentPassword = oldPassword,
                newPassword = newPassword
            };
            var json = JsonConvert.SerializeObject(model);
            // The payload is a nullable bool. The result is true only when the request succeeded
            // and the payload is true; a null or false payload gives false.
            var result = await RestService.Post<bool?>("/services/app/Account/ChangePassword", json);

            if (result.Success)
            {
                var sucess = result.Result;

                return (sucess != null && sucess == true);
            }
            return false;
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public async Task<bool> SetUserPassword(string newPassword)
        {
            // The new password travels URL-escaped in the query string with no body, and null is
            // sent as an empty value.
            var json = string.Format("/services/app/Account/SetPassword?newPassword={0}", Uri.EscapeDataString(newPassword ?? string.Empty));
            var result = await RestService.Post<bool?>(json);
            if (result.Success)
            {
                var sucess = result.Result;
                return (sucess != null && sucess == true);
            }
            return false;
        }


        /// <summary>
        /// 判断是否是默认的密码
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsDefaultPassword()
        {
            // A failed request falls through to true, so the caller treats it as if the password
            // were still the default.
            var result = await RestService.Get<bool>("/services/app/Account/GetIsDefaultPassword");
            if (result.Success)
                return result.Result;
            return true;
        }

        /// <summary>
        /// 绑定手机验证码
        /// </summary>
        public async Task<bool> BinddingNumber(string userId, string number)
        {
            var urlParams = new Dictionary<string, string>();
            urlParams.Add("userId", userId);
            urlParams.Add("number", number);
            // Only the request's Success flag is returned and the string body is ignored.
            var result = await RestService.Get<string>("/services/app/account/binddingnumber", urlParams);
            return result.Success;
        }


        /// <summary>
        /// 检查是否第一登录
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsFirstLogin()
        {
            // As with the three calls below, the answer is whether the request succeeded; the
            // response body is not read.
            var result = await RestService.Get<string>("/services/app/account/FirstLogin");
            return result.Success;
        }

        /// <summary>
        /// 不是第一次登陆
        /// </summary>
        public async Task<bool> NotFirstLogin()
        {
            var result = await RestService.Get<string>("/services/app/account/NotFirstLogin");
            return result.Success;
        }


        /// <summary>
        /// 是否第一次登陆AR页
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsFirstAR()
        {
            // Whether the request succeeded is the whole answer here too.
            var result = await RestService.Get<string>("/services/app/account/FirstAR");
            return result.Success;
        }

        /// <summary>
        /// 第一次登陆AR页已经完成
        /// </summary>
        /// <returns></returns>
        public async Task<bool> NotFirstAR()
        {
            var result = await RestService.Get<string>("/services/app/account/NotFirstAR");
            return result.Success;
        }


        /// <summary>
        /// 设置用户头像信息
        /// </summary>
        /// <param name="iconData"></param>
        public async Task<bool> SetUserIcon(byte[] iconData)
        {
            // Json.NET writes a byte array as a base64 string, so the posted body is that string,
            // and the full payload is also written to the Unity log.
            var json = JsonConvert.SerializeObject(iconData);
            Debug.Log("---" + json);
            var result = await RestService.Post<string>("/services/app/UserIcon/SetUserIcon", json);
            return result.Success;
        }

        /// <summary>
        /// 获取当前登录用户是否有头像（有头像返回True）
        /// </summary>
        /// <returns></returns>
        public async Task<bool> HadUserIcon()
        {
            // Uses the session's UserId, which is 0 after logout.
            return await HadUserIcon(UserId);
        }


        /// <summary>
        /// 获取用户头像（返回字节类型）
        /// </summary>
        /// <param name="id"></param>
        /// <returns>请求失败返回Null</returns>
        public async Task<byte[]> GetUserIcon(long id)
        {
            var str = string.Format("/services/app/UserIcon/GetUserIcon?userId={0}", id);
            // A failed request yields null, so callers cannot tell a failure from a null payload.
            var result = await RestService.Get<byte[]>(str);
            if (!result.Success)
                return null;

            return result.Result;
        }


        /// <summary>
        /// 获取用户头像是否为空（用户头像非空则返回True）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> HadUserIcon(long id)
        {
            var str = string.Format("/services/app/UserIcon/GetUserIcon?userId={0}", id);
            // Calls the same endpoint as GetUserIcon and downloads the whole icon only to test
            // whether it is non-null; a failed request counts as no icon.
            var result = await RestService.Get<byte[]>(str);
            if (!result.Success)
                return false;

            return (result.Result != null);
        }

        /// <summary>
        /// 是否登录
        /// </summary>
        /// <returns></returns>
        public bool IsLogin()
        {
            // Login state rests only on a non-empty Token, which Loaded may restore from settings
            // at startup.
            return !string.IsNullOrEmpty(Token);
        }

        /// <summary>
        /// 登出
        /// </summary>
        public void Logout()
        {
            // The state is cleared before LogoutEvent is published, so subscribers already see an
            // empty name, id 0 and no JWT. LastUserId is left as it was.
            SetLoginTimes(0);
            SetUsernameAndToken(string.Empty, 0, string.Empty);
            Publish(new LogoutEvent());
            GuiManager.Instance.ReleaseAllGui();
        }

        /// <summary>
        /// 获取是否有这个手机号
        /// </summary>
        /// <param name="cellphoneNumber"></param>
        public async Task<bool> GetIsCellPhoneNumberExist(string cellphoneNumber)
        {
            // The number is appended to the path without escaping. On success the string body is
            // parsed by Json.NET as a bool; on failure the method returns false.
            var res = await RestService.Get<string>("/services/app/account/CheckCellPhoneNumberExist/" + cellphoneNumber);
            if (!res.Success)
                return false;
            var result = JsonConvert.DeserializeObject<bool>(res.Result);
            return result;

        }

        /// <summary>
        /// 获取主页路线ID
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetMainPath()
        {
            // A failed request is reported as route id 0.
            var result = await RestService.Get<int>("/services/app/Route/GetMainpageRouteIdAsync");
            if (!result.Success)
                return 0;
            return result.Result;
        }

        /// <summary>
        /// 获取用户不存在返回Null
        /// </summary>
        /// <param name="type"></param>
        /// <param name="thirdToken"></param>
        public async Task<ThirdLoginDto> CheckThirdLogin(ThirdLoginType type, string thirdToken)
        {
            // The type is sent as its integer value. On success the DTO is returned as given,
            // which may itself be null; on failure the method returns null.
            AbpRestResult<ThirdLoginDto> result = null;
            var urlParams = new Dictionary<string, string>();
            urlParams.Add("type", ((int)type).ToString());
            urlParams.Add("thirdToken", thirdToken);
            result = await RestService.Get<ThirdLoginDto>("/services/app/account/GetCheckThirdLogin", urlParams);
            if (result.Success)
            {
                var dto = result.Result;
                return dto;
            }
            return null;
        }

        /// <summary>
        /// Same flow as LoginByCode against the third-party token endpoint. On success the given
        /// username, not a server value, becomes the stored name.
        /// </summary>
        public async Task<LoginEventResult> LoginByThirdToken(string username, string thirdToken)
        {
            var model = new
            {
                username = username,
                thirdToken = thirdToken
            };
            var json = JsonConvert.SerializeObject(model);
            var result = await RestService.Post<LoginResult>("/TokenAuth/AuthenticateByThirdToken", json);
            var loginSuccess = false;
            if (!result.Success)
            {
                loginSuccess = false;
                return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = 0 };
            }

            if (LoginResult(result))
            {
                var token = result.Result.AccessToken;

                SetUsernameAndToken(username, result.Result.UserId, token);
                SetLoginTimes(result.Result.LoginTimes);
                SetLasetUserId();
                loginSuccess = true;
            }
            else
            {
                loginSuccess = false;
            }
            return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = (byte)result.Result.AbpLoginResultType };

        }


        /// <summary>
        /// Sends the token under the query key "token" and returns result.Result without checking
        /// result.Success.
        /// </summary>
        public async Task<bool> BindByThirdLoginValidate(string username, string type, string thirdToken)
        {
            var urlParams = new Dictionary<string, string>();
            urlParams.Add("username", username);
            urlParams.Add("type", type);
            urlParams.Add("token", thirdToken);
            var result = await RestService.Get<bool>("/services/app/account/GetBindByThirdLoginValidate", urlParams);

            return result.Result;
        }

        /// <summary>
        /// First logs in by code, which on success replaces the stored session with this user's. It
        /// then posts the binding with escaped query values and returns only the request's Success
        /// flag, not the bool payload.
        /// </summary>
        public async Task<bool> BindByThirdLogin(string username, string code, string type, string thirdToken)
        {
            var loginResult = await LoginByCode(username, code);
            if (loginResult.IsSuccess)
            {
                var url = string.Format("/services/app/Account/SetBindByThirdLogin?username={0}&type={1}&thirdToken={2}",
                    Uri.EscapeDataString(username ?? string.Empty),
                    Uri.EscapeDataString(type ?? string.Empty),
                    Uri.EscapeDataString(thirdToken ?? string.Empty));
                var result = await RestService.Post<bool?>(url);
                return result.Success;
            }
            else
            {
                // Result type 9 selects the too-frequent-login message. Every other failure,
                // including code 0 from a failed request, shows the wrong-code message.
                if (loginResult.LoginTypeCode == 9)
                {
                    Toast.Instance.ShowMessage("登录频繁,请稍后再试!");
                }
                else
                {
                    Toast.Instance.ShowMessage("验证码错误!");
                }
                return false;
            }
        }
        /// <summary>
        /// 设置登录用户
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userId"></param>
        /// <param name="token"></param>
        private void SetUsernameAndToken(string username, long userId, string token)
        {
            // The JWT goes to RestService first so later requests carry it. The same values are
            // mirrored into SettingService so Loaded can restore them on the next start.
            RestService.Jwt = token;

            UserName = username;
            UserId = userId;
            Token = token;

            SettingService.UserName = username;
            SettingService.UserId = userId;
            SettingService.Token = token;
        }

        /// <summary>
        /// 设置最后的登录ID
        /// </summary>
        private void SetLasetUserId()
        {
            // A SetRouteIdDefaultEvent is published only when this login's user differs from the
            // one saved last. Because logout does not clear LastUserId, logging the same user back
            // in does not reset the route.
            if (SettingService.LastUserId != UserId)
            {
                Publish(new SetRouteIdDefaultEvent());
            }
            SettingService.LastUserId = UserId;
        }

        /// <summary>
        /// 设置登录次数
        /// </summary>
        /// <param name="loginTimes"></param>
        private void SetLoginTimes(int loginTimes)
        {
            LoginTimes = loginTimes;
        }

        /// <summary>
        /// Backing field for UserName, written only through that property's setter.
        /// </summary>
        private string _userName;
        /// <summary>
        /// LoginByOneLogin
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public async Task<LoginEventResult> PostOneLoginNumber(string username)
        {

            // The one-login number serves both as the request body and as the username stored on
            // success; the rest follows the LoginByCode flow.
            var model = new
            {
                oneLoginNumber = username
            };
            var json = JsonConvert.SerializeObject(model);
            var result = await RestService.Post<LoginResult>("/TokenAuth/AuthenticateByOneLogin", json);

            var loginSuccess = false;
            if (!result.Success)
            {
                loginSuccess = false;
                return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = 0 };
            }

            if (LoginResult(result))
            {
                var token = result.Result.AccessToken;
                SetUsernameAndToken(username, result.Result.UserId, token);
                SetLoginTimes(result.Result.LoginTimes);
                SetLasetUserId();
                loginSuccess = true;
            }
            else
            {
                loginSuccess = false;
            }
            return new LoginEventResult() { IsSuccess = loginSuccess, LoginTypeCode = (byte)result.Result.AbpLoginResultType };
        }

        #endregion
    }
}
