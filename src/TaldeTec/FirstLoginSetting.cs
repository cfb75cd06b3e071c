/*
 * Runs a first-login walkthrough in which FirstLoginSetting opens windows one after another. Each
 * window's OnCloseAction handler opens the next window: a message dialog, the name entry, another
 * message, the avatar picker and a final message, after which the setting window closes itself.
 * Each handler first unsubscribes from the window that just closed. The name and avatar windows
 * fetch the stored personal info, change one field, save it and publish an event when the save
 * succeeds. FirstLoginDialog shows a passed-in message and a title that depends on whether the
 * nickname was already changed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using FensaBex.TaldeTec.View;


namespace TaldeTec
{
	public class FirstLoginDialog:FensaBex.Common.BaseGui
	{

		Text _text;
		Text _title;

		PersonalInfoService  _personalInfoService;
		



		public FirstLoginDialog():base()
		{
		}

		public override void Init ()
		{
			base.Init ();

			// GameObjectRef looks up child objects by name, so the prefab must contain "Text",
			// "Title" and "SetNext".
			var gui = GetComponent<GameObjectRef>();

            _text = gui["Text"].GetComponent<Text>();
			_title = gui["Title"].GetComponent<Text>();

			var btn_set =  gui ["SetNext"].gameObject;

			// Closing raises OnCloseAction, which is how FirstLoginSetting moves on to the next
			// step.
			FensaBex.Common.EventTriggerListener.Get (btn_set).OnClick += OnClick;


			_personalInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<PersonalInfoService> ();	
		
		}

		void OnClick(GameObject obj)
		{
			FensaBex.Common.GuiManager.Instance.Close (this);
		}

		public override void SetArgs ()
		{
			base.SetArgs ();

			// Only args[0] is shown. With no args the text keeps whatever the prefab holds.
			if (args.Length > 0) {
				_text.text = args [0].ToString ();

			}

		 // Not awaited, so SetArgs returns before the title is filled in.
		 SetTitle ();


		}


		/// <summary>
		/// Shows the saved nickname inside a colour tag only if the service reports it was changed,
		/// otherwise a generic greeting.
		/// </summary>
		async void SetTitle()
		 {

			bool isChange =	await _personalInfoService.GetIsChangedNickname ();
			

			if (isChange) {

					var dto = await _personalInfoService.GetPersonalInfo ();


					_title.text = string.Format ("亲爱的<color=#C96522>{0}</color>", dto.Nickname);
			} else {

					_title.text = string.Format ("亲爱的小伙伴");

			}



		 }

		public override void Open ()
		{
			
			base.Open ();


		}

	}

	public class FirstLoginSetHeader:FensaBex.Common.BaseGui {

		/// <summary>
		/// Index into _heads.objs of the chosen avatar. It starts at the checkbox's DefaultIndex.
		/// </summary>
		int _index;

		CheckBox _heads;


		UserService _userService;

		public FirstLoginSetHeader():base()
		{
		}

		public override void Init ()
		{
			base.Init ();

			var gui = GetComponent<GameObjectRef>();

			_heads = gui["Heads"].GetComponent<CheckBox>();

			_heads.OnSelectIndex+=OnSelectIndex;
			_index = _heads.DefaultIndex;

			var btn = gui ["Btn"].gameObject;

			FensaBex.Common.EventTriggerListener.Get (btn).OnClick +=OnClick;


			_userService = uFrame.Kernel.uFrameKernel.Container.Resolve<UserService> ();	

		}

		void OnSelectIndex(int obj)
		{
			_index = obj;
		}

		async void OnClick(GameObject obj)
		{
			
			// Loads the current info so that only RoleId is changed. A new DTO is used if none
			// exists.
			PersonalInfoDto dto = await	PersonalInfoService.Instance.GetPersonalInfo ();
			if (dto == null) {
				dto = new PersonalInfoDto ();
			}

			Texture _texture = _heads.objs [_index].GetComponent<Image> ().mainTexture;



			// The sprite's texture is converted so GetRawTextureData can return its bytes in the
			// texture's own pixel format rather than as an encoded image.
			Texture2D  texture2d = FensaBex.Common.UnityUtils.TextureToTexture2D(_texture);

			byte[] bytes = texture2d.GetRawTextureData();
			
		  bool  isOk = await	_userService.SetUserIcon (bytes);

			if (isOk) {
				// RoleId is one-based: the avatar at index 0 is stored as 1. It is only saved
				// after the icon upload succeeds.
				dto.RoleId = _index +1;

				await	PersonalInfoService.Instance.SettingPersonalInfo (dto);
				Publish(new ChangeUserIconEvent(){textureIcon = texture2d});

			}

			// Closes whether or not the upload succeeded, which advances the flow to OnDialog3.
			FensaBex.Common.GuiManager.Instance.Close (this);
		}

		public override void SetArgs ()
		{
			base.SetArgs ();
		}

		public override void Open ()
		{

			base.Open ();
		
		}

	}


	public class FirstLoginSetName:FensaBex.Common.BaseGui
	{

		Text _placeholder;

		InputField _inputfield;

		PersonalInfoService _personalInfoService;



		public FirstLoginSetName():base()
		{
			
		}

		public override void Init ()
		{
			base.Init ();

			var gui = GetComponent<GameObjectRef>();

			_placeholder = gui["Placeholder"].GetComponent<Text>();

			_inputfield = gui ["InputField"].GetComponent<InputField>();

			FensaBex.Common.EventTriggerListener.Get(gui["SetName"]).OnClick +=OnClick;


			_personalInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<PersonalInfoService> ();	

		}

		/// <summary>
		/// Checks run in order: the word filter, a length over 12 measured by GetStrLength on the
		/// text component, then an empty value. Any failure shows a toast and returns without
		/// closing, so the walkthrough waits on this window.
		/// </summary>
		async void OnClick(GameObject obj)
		{


			if (FilterHelp.Instance.OnValueChanged (_inputfield.text)) {
				
				FensaBex.Common.Toast.Instance.ShowMessage ("昵称不能包含敏感词汇");
				return;
			}


			if (FensaBex.Common.TextLineExtensions.GetStrLength (_inputfield.textComponent) > 12) {
				FensaBex.Common.Toast.Instance.ShowMessage ("昵称不能超过12个字符");
				return;
			}

			if (string.IsNullOrEmpty (_inputfield.text)) {
				FensaBex.Common.Toast.Instance.ShowMessage ("昵称不能为空");

				return;
			}


		  var dto =  await	PersonalInfoService.Instance.GetPersonalInfo ();

			if (dto == null) {
				dto = new PersonalInfoDto ();
			}

			// Only Nickname is overwritten on the fetched DTO.
			dto.Nickname = _inputfield.text;

		    bool isOk	= await _personalInfoService.SettingPersonalInfo (dto);

		     if (isOk) {
				// The event is published only on success, but the window closes either way.
				Publish (new SetPersonalInfoEvent ());
			}

			FensaBex.Common.GuiManager.Instance.Close (this);
		}

		public override void SetArgs ()
		{
			base.SetArgs ();



		}

		async public override void Open ()
		{
				base.Open ();

			  // Runs after base.Open and stores the fetched info in _personalInfoDto.
			  _personalInfoDto = await PersonalInfoService.Instance.GetPersonalInfo ();
		
		}

		public override string ToString ()
		{
			// Type name followed by the args with no separator, e.g. args {"a", 3} gives
			// "FirstLoginSetName:a3".
			var str = GetType ().Name + ":";
			if (args != null) {
				for (int i = 0; i < args.Length; i++) {
					str += args [i];

				}

			}

			return str;
		}

		PersonalInfoDto _personalInfoDto;



	}





	public class FirstLoginSetting:FensaBex.Common.BaseGui
	{

		GameObject SetNameGui;
		GameObject SetHeaderGui;
		GameObject DialogGui;

		int next;

		Dictionary<int,FensaBex.Common.BaseGui> guis = new Dictionary<int, FensaBex.Common.BaseGui>();




		public FirstLoginSetting():base()
		{
		}

		public override void Init ()
		{
			base.Init ();


			var gui = GetComponent<GameObjectRef>();

			// The header text shows Application.productName.
			gui["Text"].GetComponent<Text>().text = Application.productName;
		
			
		}

		public override void SetArgs ()
		{
			base.SetArgs ();
			
		}

		public override void Open ()
		{
			
			base.Open ();
			// Opening this window starts the chain of windows.
			OnDialog1();
		
		
				
				
			
		}

		async public void OnDialog1()
		{
			FirstLoginDialog dialog;

		 	// The message goes to FirstLoginDialog, whose SetArgs shows args[0] as the body text.
		 	dialog = await FensaBex.Common.GuiManager.Instance.OpenAsync<FirstLoginDialog> ("    为方便更多其他小伙伴认识你，快告诉我们你的名字吧!");
			dialog.OnCloseAction += OnSetName;
		
		}

		async void OnSetName(FensaBex.Common.BaseGui basegui)
		{
			FirstLoginSetName gui = null;


			// Unsubscribing first stops this step from running again if the closed window raises
			// OnCloseAction once more.
			basegui.OnCloseAction -= OnSetName;

			gui= 	await	FensaBex.Common.GuiManager.Instance.OpenAsync<FirstLoginSetName> ();
			gui.OnCloseAction += OnDialog2;

		}





	    async public void OnDialog2(FensaBex.Common.BaseGui basegui)
		{
			FirstLoginDialog dialog;

			basegui.OnCloseAction -= OnDialog2;

			dialog = await FensaBex.Common.GuiManager.Instance.OpenAsync<FirstLoginDialog> ("   欢迎来到神奇的老城厢世界，记得选取一个专属头像哦！");
			dialog.OnCloseAction += OnSetHeader;
		}

		async public void OnSetHeader(FensaBex.Common.BaseGui basegui)
		{
			FirstLoginSetHeader gui;

			basegui.OnCloseAction -= OnSetHeader;

			gui = await	FensaBex.Common.GuiManager.Instance.OpenAsync<FirstLoginSetHeader> ();
			gui.OnCloseAction += OnDialog3;
		}

		async public void OnDialog3(FensaBex.Common.BaseGui basegui)
		{
			FirstLoginDialog dialog;

			basegui.OnCloseAction -= OnDialog3;

			dialog = await FensaBex.Common.GuiManager.Instance.OpenAsync<FirstLoginDialog> ("  快开启您的快乐之旅吧！");
			dialog.OnCloseAction  += OnClose;

		}



		/// <summary>
		/// Last step: closes the setting window itself, ending the walkthrough.
		/// </summary>
		public void OnClose(FensaBex.Common.BaseGui basegui)
		{
			FensaBex.Common.GuiManager.Instance.Close (this);
		}



	}



}
