/*
 * Shows the user's nickname. When the user is logged in, it loads the personal record and copies
 * its Nickname into the view model. Otherwise it shows a fixed not-logged-in label.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;

namespace TaldeTec
{
    public class UserNicknameController : UserNicknameControllerBase
    {
        [Inject] public PersonalInfoService PersonalInfoService;
        [Inject] public UserService UserService;
        public override void InitializeUserNickname(UserNicknameViewModel viewModel)
        {
            base.InitializeUserNickname(viewModel);
        }

        //获取用户昵称
        public override async void GetNickname(UserNicknameViewModel viewModel)
        {
            base.GetNickname(viewModel);

            if (UserService.IsLogin())
            {
                var personal = await PersonalInfoService.GetPersonalInfo();
                // A null record leaves the nickname already on the model unchanged.
                if (personal != null)
                    viewModel.Nickname = personal.Nickname;
            }
            else
            {
                viewModel.Nickname = "未登录";
            }
        }
    }
}
