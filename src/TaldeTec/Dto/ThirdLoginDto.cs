/*
 * Plain data holder pairing a user id and name with a token for each of three third-party login
 * providers.
 */
using UnityEngine;
namespace TaldeTec.Dto
{
    public class ThirdLoginDto
    {
        public ThirdLoginDto()
        {
        }

        public int Id { get; set; }
        public string UserName { get; set; }

        public string WeChatToken { get; set; }

        public string QQToken { get; set; }

        public string SinaWeiboToken { get; set; }
    }
}
