/*
 * Fills a personal-info view model from the server and writes the user's edits back.
 * GetPersonalInfo copies the loaded profile, plus the points needed to change a nickname, into the
 * model. ChangePersonalInfo merges the model's edits into a freshly loaded record, saves it, and
 * publishes SetPersonalInfoEvent once the save succeeds.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class PersonalInfoController : PersonalInfoControllerBase
    {
        [Inject] public PersonalInfoService PersonalInfoService;
        [Inject] public UserInfoService UserInfoService;
        [Inject] public GradeService GradeService;
	    public override void InitializePersonalInfo(PersonalInfoViewModel viewModel)
        {
            base.InitializePersonalInfo(viewModel);
        }

        //设置个人简介
        public override async void ChangePersonalInfo(PersonalInfoViewModel viewModel)
        {
            base.ChangePersonalInfo(viewModel);

            // Load the full record first, so only the fields this model edits change and every
            // other field (and a birthday not picked) is sent back as loaded.
            var result = await PersonalInfoService.Instance.GetPersonalInfo();
            // If nothing could be loaded, the method stops here, so nothing is saved and no event
            // is published.
            if (result == null)
                return;
            result.Nickname = viewModel.Nickname;
            result.Signature = viewModel.Signature;
            result.Sex = viewModel.Sex;
            if (viewModel.BirthdayData != default(System.DateTime)) result.Birthday = viewModel.BirthdayData;
            if (await PersonalInfoService.SettingPersonalInfo(result))
            {
                Debug.Log("修改个人设置成功");
                // This is published only when the save call returns true, so listeners react to
                // stored changes and not to failed attempts.
                Publish(new SetPersonalInfoEvent());
            }
        }

        //获取个人设置
        public override async void GetPersonalInfo(PersonalInfoViewModel viewModel)
        {
            base.GetPersonalInfo(viewModel);

            var result = await UserInfoService.GetPersonalInfoOutput();

            // The nickname-change cost is fetched separately from the profile, and both awaits
            // finish before any model field is written.
            var nicknameGrade = await GradeService.GetChangeUserInfoGrade();
            int nickName = nicknameGrade.ChangeNickname;

            viewModel.Nickname = result.Nickname;
            viewModel.Signature = result.Signature;
            viewModel.Sex = result.Sex;
            // A missing birthday becomes an empty string, and a present one is shown in the short
            // date format of the current culture.
            viewModel.Birthday = result.Birthday.HasValue ? result.Birthday.Value.ToShortDateString() : string.Empty;
            viewModel.IsChangeNickname = result.IsChangeNickname;
            // Appending string.Empty turns the integer into text, so a cost of 5 becomes "5".
            viewModel.NicknameGrade = nickName + string.Empty;
        }
    }
}
