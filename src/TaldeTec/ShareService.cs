/*
 * Wraps a ShareSDK component for sharing, authorization and user-info requests, and reports
 * results through public Action callbacks. The static Instance getter finds or creates a
 * GameObject named ShareService and attaches this component. Awake then gets or adds a ShareSDK on
 * the same object and routes its three result handlers here. Callers build a ShareContent with a
 * Set helper, pass it to SetShare, and learn the outcome through ShareSuccess, ShareFail or
 * ShareCancel. Authorize and user-info requests report through the Login and Info callbacks.
 */
using System;
using System.Collections;
using cn.sharesdk.unity3d;

namespace TaldeTec {
public class ShareService : ShareServiceBase
{
	#region Singleton
	//单一实例
	private const string MonoSingleName = "ShareService";
	private static UnityEngine.GameObject monoSingle = null;
	/// <summary>
	/// Only the Instance getter assigns this field; Awake does not.
	/// </summary>
	private static ShareService instance = null;

	public override void Setup ()
	{
		base.Setup ();
	}

	public static bool HasInstance
	{
		get {
			// True only after Instance has been read at least once.
			return instance != null;
		}
	}

	public static ShareService InitInstance()
	{
		// Returns the cached component without creating one, so this is null until Instance has
		// been used.
		return instance;
	}

	/// <summary>
	/// Static and assigned in Awake, so every ShareService shares the last SDK component it found
	/// or added.
	/// </summary>
	private static ShareSDK ssdk;
	public Action ShareSuccess;
	public Action ShareFail;
	public Action ShareCancel;
	public Action<string> LoginSuccess;
	public Action<string> LoginFail;
	public Action<string> LoginCancel;
	public Action<string> InfoSuccess;
	public Action<string> InfoFail;
	public Action<string> InfoCancel;

	private PlatformType platformType;
	public PlatformType PlatformType
	{
		get{ return platformType; }
		set{ platformType = value; }
	}

	public static ShareService Instance {
		get {
			// 第一次初始化GameObject
			if(monoSingle == null) {
				// An object with this name already in the scene is reused instead of creating a
				// second one.
				monoSingle = UnityEngine.GameObject.Find(MonoSingleName);
				if (monoSingle == null) {
					monoSingle = new UnityEngine.GameObject ();
					monoSingle.name = MonoSingleName;
				}
			}

            
			if (instance == null) {
                // A ShareService already on that object is reused rather than added again.
                instance = monoSingle.GetComponent<ShareService>();
				if(instance == null){
					instance = monoSingle.AddComponent<ShareService>();
				}
			}
			return instance;
		}
	}
	#endregion

	void Awake() {
		// Reuses a ShareSDK already on the object so only one SDK component handles the callbacks.
		ssdk = this.gameObject.GetComponent<ShareSDK>();
		if(ssdk == null){
			ssdk = this.gameObject.AddComponent<ShareSDK>();
		}
		InitHandler ();

	}

	/**
		初始化回调
	**/
	public void InitHandler()
	{
			if (ssdk == null) {
				return;
			}
			// These handlers must be set before any request, or its result reaches none of the
			// callbacks below.
			ssdk.shareHandler = ShareResultHandler;		//分享回调
			ssdk.authHandler = AuthResultHandler;			//授权回调
			ssdk.showUserHandler = GetUserInfoResultHandler;//获取用户信息回调
	}


	/**
		创建被分享的内容
	**/
	//文本
	public ShareContent SetText(string text)
	{
		// Each helper builds a new ShareContent holding a single field; to send text and an image
		// together, set both on one object instead of calling two helpers.
		ShareContent content = new ShareContent ();
		content.SetShareType(ContentType.Text);
		content.SetText(text);
		return content;
	}

	//标题（新浪微博不支持标题）
	public ShareContent SetTitle(string text)
	{
		ShareContent content = new ShareContent ();
		content.SetShareType(ContentType.Text);
		content.SetTitle(text);
		return content;
	}

	//标题链接（豆瓣不支持链接）
	public ShareContent SetTitleurl(string text)
	{
		ShareContent content = new ShareContent ();
		content.SetShareType(ContentType.Text);
		content.SetTitleUrl(text);
		return content;
	}

	//网络图片
	public ShareContent SetImageUrl(string text)
	{
		ShareContent content = new ShareContent ();
		content.SetShareType(ContentType.Image);
		content.SetImageUrl (text);
		return content;
	}
	//链接（豆瓣不支持链接）
	public ShareContent SetUrl(string text)
	{
		ShareContent content = new ShareContent ();
		content.SetShareType(ContentType.Webpage);
		content.SetUrl (text);
		return content;
	}
	//本地图片
	public ShareContent SetImagePath (string text)
	{
		ShareContent content = new ShareContent ();
		content.SetShareType (ContentType.Image);
		content.SetImagePath (text);
		return content;
	}


	/**
		分享
	**/
	public void SetShare(PlatformType type,ShareContent content)
	{
		// Depends on Awake having set ssdk; the outcome arrives later through ShareResultHandler.
		ssdk.ShareContent(type, content);
	}
	
	/**
		授权认证
	**/
	public void SetAuthorize(PlatformType platformType)
	{
		ssdk.Authorize(platformType);
	}

	/**
		获取用户信息
	**/
	public void SetGetUserInfo(PlatformType platformType)
	{
		ssdk.GetUserInfo(platformType);
	}

	/**
		分享结果
	**/
	void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		// Success, Fail and Cancel are the only states handled; any other state invokes no
		// callback.
		if (state == ResponseState.Success)
		{
			print ("share result :");
			print(MiniJSON.jsonEncode(result));
			if(ShareSuccess != null) {
				ShareSuccess();
			}
		} else if (state == ResponseState.Fail) {
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
			if(ShareFail != null) {
				ShareFail();
			}
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
			if(ShareCancel != null) {
				ShareCancel();
			}
		}
	}

	/**
		授权结果
	**/
	void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		if (state == ResponseState.Success)
		{
			// The platform is recorded only when authorization succeeds.
			platformType = type;
			print ("authorize success !");
			print(string.Format("{0}", MiniJSON.jsonEncode(result)));

			// On success, QQ passes the token and WeChat the unionid from the result; other
			// platforms reach no Login callback.
			if(type == PlatformType.QQ)//腾讯QQ
			{
				if(LoginSuccess != null) {
					LoginSuccess(result["token"].ToString());
				}
				
			}
			else if(type == PlatformType.WeChat)//微信
			{
				if(LoginSuccess != null) {
					LoginSuccess(result["unionid"].ToString());
				}
				
			}
		} else if (state == ResponseState.Fail) {
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
			if(LoginFail != null) {
				// Failure and cancel pass the whole result, encoded as a JSON string.
				LoginFail(MiniJSON.jsonEncode(result));
			}
			
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
			if(LoginCancel != null) {
				LoginCancel(MiniJSON.jsonEncode(result));
			}
			
		}
	}

	/**
		获取用户信息结果
	**/
	void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		if (state == ResponseState.Success)
		{
			print ("get user info result :");
			print(string.Format("{0}", MiniJSON.jsonEncode(result)));
			if(InfoSuccess != null) {
				// Success passes the whole user-info result, encoded as JSON, for the caller to
				// parse.
				InfoSuccess(MiniJSON.jsonEncode(result));
			}
			
		} else if (state == ResponseState.Fail) {
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
			if(InfoFail != null) {
				InfoFail(MiniJSON.jsonEncode(result));
			}
			
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
			if(InfoCancel != null) {
				InfoCancel(MiniJSON.jsonEncode(result));
			}
			
		}
	}


	// Update is called once per frame
	void Update () {

	}
}
}
