/*
 * Opens the login dialog asynchronously and hides its back button once the dialog exists.
 */
using System;
using FensaBex.Common;
using UnityEngine;
namespace TaldeTec
{
    public class LoginHelper : MonoBehaviour
    {
        public async void Login(LoginMethod LoginMethod = LoginMethod.None)
        {
            LoginGui loginGui = await GuiManager.Instance.OpenAsync<LoginGui>();
            loginGui.HideClose();
        }
    }
}
