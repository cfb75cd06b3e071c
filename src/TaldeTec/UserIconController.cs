/*
 * Lets the user pick a new avatar from the device gallery, previews it, uploads it on confirmation
 * and shows the stored avatar. ChangeUserIcon loads and scales the picked image and keeps both the
 * texture and its raw bytes in fields. SetUserIcon then caches that texture and uploads those
 * bytes, so it depends on ChangeUserIcon having run first. Each LoginEvent reloads the avatar into
 * the view model captured at initialization.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public class UserIconController : UserIconControllerBase
    {
        [Inject]
        public ImageCacheService ImageCacheService;
        [Inject]
        public UserService UserService;

        /// <summary>
        /// InitializeUserIcon captures this so that Login, which receives only the event, knows
        /// which model to refresh. While it is still null, GetUserIcon returns early.
        /// </summary>
        private UserIconViewModel _userIconViewModel;
        /// <summary>
        /// The gallery callback sets this together with the raw bytes, and SetUserIcon reads both.
        /// Both stay null until an image is picked, and each later pick replaces both.
        /// </summary>
        private Texture2D _userIconTexture;
        private byte[]    _rawTextureData;
        /// <summary>
        /// This is the avatar side length in pixels. The product 163 * 163 = 26569 is passed as the
        /// size argument to both gallery calls.
        /// </summary>
        private int mHeadiconWidth = 163;
        private int mHeadiconHeight = 163;

        //初始化
        public override void InitializeUserIcon(UserIconViewModel viewModel)
        {
            base.InitializeUserIcon(viewModel);
            _userIconViewModel = viewModel;
        }

        public override void Setup()
        {
            base.Setup();

            // This subscription makes every LoginEvent fetch the avatar again through Login.
            this.OnEvent<LoginEvent>().Subscribe(Login);
        }

        //更换头像
        public override void ChangeUserIcon(UserIconViewModel viewModel)
        {
            base.ChangeUserIcon(viewModel);
            Debug.Log("更换头像");

            //获取系统相册头像
            NativeGallery.GetImageFromGallery(
                (path) =>
                {
                    Debug.Log("Image path: " + path);
                    // A null path leaves the preview and the stored fields unchanged.
                    if (path != null)
                    {
                        // Create Texture from selected image
                        Texture2D texture = NativeGallery.LoadImageAtPath(path, mHeadiconWidth * mHeadiconHeight, false, true, false);
                        if (texture == null)
                        {
                            Debug.Log("Couldn't load texture from " + path);
                            return;
                        }

                        //zoom texture
                        texture = texture.ScaleTexture(mHeadiconWidth, mHeadiconHeight);
                        // The bytes are taken after scaling, so the upload carries the 163x163
                        // pixels rather than the original image.
                        byte[] textureBytes = texture.GetRawTextureData();

                        _userIconTexture = texture;
                        _rawTextureData = textureBytes;

                        // Only the preview is cut to a circle, with radius 163 / 2 = 81.5. The
                        // uncut square texture is what gets cached and uploaded.
                        viewModel.UserIcon = texture.CutCircle(mHeadiconWidth / 2f);
                    }
                }, "选择照片", "image/*", mHeadiconHeight * mHeadiconHeight);

       }

        //确认更换头像
        public override void SetUserIcon(UserIconViewModel viewModel)
        {
            base.SetUserIcon(viewModel);
            Debug.Log("确定更换头像");
            SetUserIcon();
        }

        private async void SetUserIcon()
        {
            // The cache is updated before the upload, whatever the upload's result turns out to
            // be.
            ImageCacheService.SetUserIcon(_userIconTexture);
            bool flag = await UserService.SetUserIcon(_rawTextureData);
            if (flag)
            {
                Debug.Log("头像上传成功");
                Publish(new RefreshUserIconEvent());
            }
            else
            {
                Debug.Log("头像上传未成功");
            }
        }

        //获取头像
        public override async void GetUserIcon(UserIconViewModel viewModel)
        {
            base.GetUserIcon(viewModel);

            if(viewModel == null)
                return;

            if (UserService.IsLogin())
            {
                Texture2D texture = await ImageCacheService.GetUserIcon();
                if (texture != null)
                {
                    //圆切头像
                    texture = texture.CutCircle(mHeadiconWidth / 2f);
                    viewModel.UserIcon = texture;
                }
                else
                {
                    Debug.Log("用户没有设置头像");
                }
            }
            else
            {
                // A logged-out user gets a cleared avatar instead of a cached one.
                viewModel.UserIcon = null;
            }
        }

        private void Login(LoginEvent evt)
        {
            GetUserIcon(_userIconViewModel);
        }
    }
}
