
/*
 * Shared numeric limits: the interval between verification-code requests and the minimum and
 * maximum password lengths.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;


using UnityEngine;

namespace TaldeTec
{
    public class Constants
    {
        public const float RequestCodeInterval = 60;//获取验证码的时间间隔
        public const int LeastPasswordLenth = 6;
        public const int MostPasswordLenth = 18;
    }
}
