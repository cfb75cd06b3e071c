/*
 * Share popup built on the ShareSDK plugin. Awake subscribes to ShareService's success, fail and
 * cancel events and binds clicks on five platform icons and two close targets. A caller stores
 * share arguments with SetCommonArgs or SetImage, then either fixes the platform in code through
 * InitData, which hides the icon group and lets PlayShare run, or lets the user click an icon.
 * Both paths build a ShareContent in GetShareContent and pass it to ShareService.SetShare. A share
 * outcome or a close click invokes the matching public callback and destroys the popup, and
 * OnDestroy then removes the ShareService subscriptions.
 */
using cn.sharesdk.unity3d;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using System;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 分享窗口
/// </summary>
public class ThirdShareGui : uFrame.Kernel.uFrameComponent
{
	/// <summary>
	/// 当前分享类型
	/// </summary>
	private PlatformType _platformType;

	/// <summary>
	/// Platform icons looked up by name in InitUI; OnClick compares the clicked object against
	/// these references to choose the platform.
	/// </summary>
	private GameObject WeChat;
	private GameObject QQ;
	private GameObject QZone;
	private GameObject SinaWeibo;
	private GameObject WeChatMoments;

	/// <summary>
	/// 分享内容
	/// </summary>
	private ShareContent shareContent;

	/// <summary>
	/// 除分享窗口外的四个阴影关闭层
	/// </summary>
	private GameObject closeBG;

	/// <summary>
	/// 右上角的关闭分享按钮
	/// </summary>
	private GameObject close;

	/// <summary>
	/// 图标组背景框
	/// </summary>
	private GameObject center;

	/// <summary>
	/// 点击分享后的回调
	/// </summary>
	public Action shareSuccess;

	/// <summary>
	/// 点击分享后的回调
	/// </summary>
	public Action shareFail;

	/// <summary>
	/// 点击分享后的回调
	/// </summary>
	public Action shareCancel;

	/// <summary>
	/// 点击分享取消后的回调
	/// </summary>
	public Action shareClose;

	/// <summary>
	/// 截图路径
	/// </summary>
	private string screenShotPath;

	/// <summary>
	/// 分享文本内容
	/// </summary>
	private string text;

	/// <summary>
	/// 分享标题内容
	/// </summary>
	private string title;

	/// <summary>
	/// 站点名称内容
	/// </summary>
	private string site;

	/// <summary>
	/// 链接
	/// </summary>
	private string url;

	/// <summary>
	/// 分享自己公司平台地址链接
	/// </summary>
	private string titleurl;

	/// <summary>
	/// 分享自己公司平台站点名称链接
	/// </summary>
	private string siteurl;

	/// <summary>
	/// 分享图片地址
	/// </summary>
	private string imagePath;

	/// <summary>
	/// 非链接分享目录下对应的图片名字
	/// </summary>
	private string imagePathName;

	/// <summary>
	/// 非链接分享目录下对应的图片网址
	/// </summary>
	private string imagePathUrl;

	/// <summary>
	/// Passed unchanged to both SetContentType and SetShareType of the built ShareContent;
	/// ResetArgs sets it back to 0.
	/// </summary>
	private int ContentType;


	/// <summary>
	/// 是否自动分享
	/// </summary>
	private bool autoPlay;

	/// <summary>
	/// These subscriptions are undone in OnDestroy, so the Destroy call in each outcome handler
	/// also detaches the popup from ShareService.
	/// </summary>
	private void Awake()
	{
		//分享回调绑定
		ShareService.Instance.ShareFail += OnShareFail;
		ShareService.Instance.ShareSuccess += OnShareSuccess;
		ShareService.Instance.ShareCancel += OnShareCancel;
		InitUI();
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	private void InitUI()
	{
		// Each lookup below reads .gameObject from the result, so every one of these child names
		// is expected to be registered on the GameObjectRef.
		GameObjectRef reference = transform.GetComponent<GameObjectRef>();
		WeChat = reference["ShareWX"].gameObject;
		QQ = reference["ShareQQ"].gameObject;
		SinaWeibo = reference["ShareWEIBO"].gameObject;
		QZone = reference["ShareQZone"].gameObject;
		WeChatMoments = reference["ShareMoments"].gameObject;
		close = reference["Close"].gameObject;
		closeBG = reference["CloseBG"].gameObject;
		center = reference["Center"].gameObject;
		EventTriggerListener.Get(WeChat).OnClick += OnClick;
		EventTriggerListener.Get(QQ).OnClick += OnClick;
		EventTriggerListener.Get(QZone).OnClick += OnClick;
		EventTriggerListener.Get(SinaWeibo).OnClick += OnClick;
		EventTriggerListener.Get(WeChatMoments).OnClick += OnClick;
		// The corner button and the shaded backdrop both close the popup through the same handler.
		EventTriggerListener.Get(close).OnClick += OnCloseClick;
		EventTriggerListener.Get(closeBG).OnClick += OnCloseClick;
	}

    public void SetCommonArgs(int ContentType, string text = "", string title = "", string site = "", string url = "", string titleurl = "", string siteurl = "", string imagePath = "", string imagePathName = "", string imagePathUrl = "")
    {
        ResetArgs();
        this.ContentType = ContentType;
        this.text = text;
        this.title = title;
        this.site = site;
        this.url = url;
        this.titleurl = titleurl;
        this.siteurl = siteurl;
        this.imagePath = imagePath;
        this.imagePathName = imagePathName;
        this.imagePathUrl = imagePathUrl;
    }

    public void SetImage(int ContentType,string imagePath)
    {
        // Resetting first clears text, title and links left from an earlier SetCommonArgs call, so
        // only the image is shared.
        ResetArgs();
        this.ContentType = ContentType;
        this.imagePath = imagePath;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void ResetArgs()
    {
        this.ContentType = 0;
        this.text = string.Empty;
        this.title = string.Empty;
        this.site = string.Empty;
        this.url = string.Empty;
        this.siteurl = string.Empty;
        this.titleurl = string.Empty;
        this.imagePath = string.Empty;
        this.imagePathName = string.Empty;
        this.imagePathUrl = string.Empty;
	}

    public void InitData()
    {
        // With an Unknown platform, the icon group stays visible and PlayShare does nothing,
        // leaving the choice to a click. Any other platform is copied from ShareService, and
        // sharing waits for PlayShare.
        if (ShareService.Instance.PlatformType == PlatformType.Unknown)
        {
            SetAutoPlay(false);
        }
        else
        {
            _platformType = ShareService.Instance.PlatformType;
            SetAutoPlay(true);
        }
    }

    private void SetAutoPlay(bool autoPlay)
    {
        this.autoPlay = autoPlay;
        // The icon group shows only when the user must pick a platform, so autoPlay true hides it.
        center.gameObject.SetActive(!autoPlay);
    }
    public void InitData(PlatformType platformType)
    {
        _platformType = platformType;
        SetAutoPlay(true);
    }
    /// <summary>
    /// 开始分享。
    /// </summary>
    public async void PlayShare()
    {
        // Without autoPlay this returns at once, and sharing starts from OnClick instead.
        if (autoPlay)
        {
            await GetShareContent();
            if (shareContent != null)
            {
                ShareService.Instance.SetShare(_platformType, shareContent);
            }
        }
    }

    private async void OnClick(GameObject obj)
    {
        // An object matching no icon leaves _platformType at its previous value.
        if (WeChat == obj)
        {
            _platformType = PlatformType.WeChat;
        }
        else if (QQ == obj)
        {
            _platformType = PlatformType.QQ;
		}
        else if (QZone == obj)
        {
            _platformType = PlatformType.QZone;
		}
        else if (SinaWeibo == obj)
        {
            _platformType = PlatformType.SinaWeibo;
		}
        else if (WeChatMoments == obj)
        {
            _platformType = PlatformType.WeChatMoments;
        }
        await GetShareContent();
        if (shareContent != null)
        {
            ShareService.Instance.SetShare(_platformType, shareContent);
        }
	}

	private async Task GetShareContent()
	{
        // A new ShareContent is built on every call. An empty argument skips its setter entirely.
        shareContent = new ShareContent();
        shareContent.SetContentType(this.ContentType);
        shareContent.SetShareType(this.ContentType);
        if (!string.IsNullOrEmpty(title))
        {
            shareContent.SetTitle(title);
        }
        if (!string.IsNullOrEmpty(text))
        {
            shareContent.SetText(text);
        }
        if (!string.IsNullOrEmpty(url))
        {
            shareContent.SetUrl(url);
        }
        if (!string.IsNullOrEmpty(site))
        {
            shareContent.SetSite(site);
        }
        if (!string.IsNullOrEmpty(siteurl))
        {
            shareContent.SetSiteUrl(siteurl);
        }
        if (!string.IsNullOrEmpty(titleurl))
        {
            shareContent.SetTitleUrl(titleurl);
        }
        // The named image is first written out as a PNG by SaveIcon. If imagePath is also set, the
        // SetImagePath below runs later and replaces it. For example, imagePathName "icon" plus
        // imagePath "/a.png" shares "/a.png".
        if (!string.IsNullOrEmpty(imagePathName))
        {
            string image = await SaveIcon(imagePathName);
            shareContent.SetImagePath(image);
        }
        if (!string.IsNullOrEmpty(imagePath))
        {
            shareContent.SetImagePath(imagePath);
        }
        if (!string.IsNullOrEmpty(imagePathUrl))
        {
            shareContent.SetImageUrl(imagePathUrl);
        }
        // Platform-specific changes run last, so they override anything set above.
        ExShareContent(shareContent);
    }

    private void ExShareContent(ShareContent shareContent)
    {
        Debug.Log(shareContent);
        if (_platformType == PlatformType.WeChat)
        {
            // For WeChat the title is replaced even when a title was supplied.
            shareContent.SetTitle("老城厢");
        }
        if (_platformType == PlatformType.QZone)
        {
        }
    }

    /// <summary>
    /// 弹出关闭分享事件
    /// </summary>
    private void OnCloseClick(GameObject obj)
	{
		// An unset callback is skipped, and the popup is destroyed either way.
		shareClose?.Invoke();
		Destroy(gameObject);
	}

	/// <summary>
	/// 移除绑定事件
	/// </summary>
	protected override void OnDestroy()
	{
		ClerShareEvents();
		shareContent = null;
	}

	/// <summary>
	/// 动态配置平台
	/// </summary>
	/// <param name="data"></param>
	public void SetPlatformType(System.Collections.Generic.List<PlatformType> data)
	{
		// All icons are hidden first, so only listed platforms become visible; a null list leaves
		// all five hidden.
		WeChat.SetActive(false);
		QQ.SetActive(false);
		SinaWeibo.SetActive(false);
		WeChatMoments.SetActive(false);
		QZone.SetActive(false);

		if (data == null)
		{
			Debug.LogError("类型不能传null");
			return;
		}

		// Each visible icon moves to the end of its siblings in this fixed order. Sibling order is
		// therefore WeChat, QQ, SinaWeibo, WeChatMoments, QZone whatever the list order; for
		// example, [QZone, QQ] gives QQ then QZone.
		if (data.Contains(PlatformType.WeChat))
		{
			WeChat.SetActive(true);
			WeChat.transform.SetAsLastSibling();
        }

		if (data.Contains(PlatformType.QQ))
		{
			QQ.SetActive(true);
			QQ.transform.SetAsLastSibling();
        }

		if (data.Contains(PlatformType.SinaWeibo))
		{
			SinaWeibo.SetActive(true);
			SinaWeibo.transform.SetAsLastSibling();
        }

		if (data.Contains(PlatformType.WeChatMoments))
		{
			WeChatMoments.SetActive(true);
			WeChatMoments.transform.SetAsLastSibling();
		}

		if (data.Contains(PlatformType.QZone))
		{
			QZone.SetActive(true);
			QZone.transform.SetAsLastSibling();
		}
	}


	#region 分享事件回调

	/// <summary>
	/// 分享成功
	/// </summary>
	private void OnShareSuccess()
	{
		shareSuccess?.Invoke();
		// Destroying triggers OnDestroy, which unsubscribes, so later ShareService events stop
		// reaching this popup.
		Destroy(gameObject);
	}

	/// <summary>
	/// 分享失败
	/// </summary>
	private void OnShareFail()
	{
		Toast.Instance.ShowMessage("分享失败");
		shareFail?.Invoke();
		Destroy(gameObject);
	}

	/// <summary>
	/// 分享取消
	/// </summary>
	private void OnShareCancel()
	{
		shareCancel?.Invoke();
		Destroy(gameObject);
	}

	/// <summary>
	/// 移除分享事件
	/// </summary>
	private void ClerShareEvents()
	{
		// Each of the three handlers subscribed in Awake is removed separately.
		if (ShareService.Instance.ShareFail != null)
		{
			ShareService.Instance.ShareFail -= OnShareFail;
		}

		if (ShareService.Instance.ShareSuccess != null)
		{
			ShareService.Instance.ShareSuccess -= OnShareSuccess;
		}

		if (ShareService.Instance.ShareCancel != null)
		{
			ShareService.Instance.ShareCancel -= OnShareCancel;
		}
	}
	#endregion

	/// <summary>
	/// 保存icon
	/// </summary>
	public async Task<string> SaveIcon(string filename)
	{
        // Any existing file of that name is deleted and rewritten, so the PNG matches the texture
        // loaded now. For example, filename "icon" becomes icon.png in the directory chosen by
        // PathForFile.
        string imagePath = PathForFile(filename + ".png");
        if (System.IO.File.Exists(imagePath))
        {
            System.IO.File.Delete(imagePath);
        }
        // The texture is loaded by name through ResourceService and re-encoded as PNG before
        // writing.
        var texture = await ResourceService.Instance.LoadTexture2DAsync(filename);
		var bytes = texture.EncodeToPNG();
        System.IO.File.WriteAllBytes(imagePath, bytes);
        return imagePath;
    }

    public string PathForFile(string filename) {
        // On iOS, the last five characters are cut, then everything from the last '/' is dropped
        // and Documents is appended before the file name.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            var path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5); // 截取掉 Data 这四个字符串
            // path shoud looks like /var/mobile/Containers/Data/Application/10ED708F-BE29-4E3C-9F8D-26BC1F8F2528，then
            // path.LastIndexOf('/') will locate before 10ED708F-BE29-4E3C-9F8D-26BC1F8F2528
            path = path.Substring(0, path.LastIndexOf('/'));
            return System.IO.Path.Combine(System.IO.Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android) {
            // Android writes into the parent directory of persistentDataPath.
            var combinedPath = Application.persistentDataPath;
            combinedPath = combinedPath.Substring(0, combinedPath.LastIndexOf('/'));
            return System.IO.Path.Combine(combinedPath, filename);
        }
        else {
            // Other platforms use the parent of dataPath. For example, a dataPath of
            // /game/App_Data gives /game/icon.png for "icon.png".
            var combinedPath = Application.dataPath;
            combinedPath = combinedPath.Substring(0, combinedPath.LastIndexOf('/'));
            return System.IO.Path.Combine(combinedPath, filename);
        }
    }


}
