/*
 * Backpack screen with five category tabs. Init creates the Knapsack view model, builds the
 * header, and maps each tab button both to its Toggle and, by GameObject name, to a KnapsackTop
 * value. Choose turns on a tab's toggle, records the tab and asks the view for that category's
 * contents. It runs on Open, on login and logout (resetting to All), and whenever the view calls
 * RefreshView with the current tab. A tab click only records the category and runs the
 * change-figures command, without touching the toggle.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
	/// <summary>
	/// 背包界面。
	/// </summary>
	public class KnapsackGui : BaseGui
	{
		public KnapsacksView View;

		private KnapsackTop _curType;

		private readonly Dictionary<string, KnapsackTop> _btnMap = new Dictionary<string, KnapsackTop>();
		private readonly Dictionary<KnapsackTop, Toggle> _toggleMap = new Dictionary<KnapsackTop, Toggle>();

		public override void Init()
		{
			base.Init();

			// Init must run before Open or any event, because Choose relies on View and _toggleMap
			// being set here.
			View.ViewModelObject = uFrameKernel.Container.Resolve<KnapsacksController>().Create("Knapsack");

			GameObjectRef refs = GetComponent<GameObjectRef>();

			OpenHeader(refs);

			_toggleMap.Add(KnapsackTop.All, refs["AllBtn"].GetComponent<Toggle>());
			_toggleMap.Add(KnapsackTop.Lane, refs["LaneBtn"].GetComponent<Toggle>());
			_toggleMap.Add(KnapsackTop.Wharf, refs["WharfBtn"].GetComponent<Toggle>());
			_toggleMap.Add(KnapsackTop.Object, refs["ObjectBtn"].GetComponent<Toggle>());
			_toggleMap.Add(KnapsackTop.Building, refs["BuildingBtn"].GetComponent<Toggle>());

			// Keys are the buttons' GameObject names, so the five buttons need distinct names or
			// Add throws.
			_btnMap.Add(refs["AllBtn"].name, KnapsackTop.All);
			_btnMap.Add(refs["LaneBtn"].name, KnapsackTop.Lane);
			_btnMap.Add(refs["WharfBtn"].name, KnapsackTop.Wharf);
			_btnMap.Add(refs["ObjectBtn"].name, KnapsackTop.Object);
			_btnMap.Add(refs["BuildingBtn"].name, KnapsackTop.Building);

			EventTriggerListener.Get(refs["AllBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["LaneBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["WharfBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["ObjectBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["BuildingBtn"]).OnClick += OnClick;

			this.OnEvent<LoginEvent>().Subscribe(p =>
			{
				Choose(KnapsackTop.All);
			}).DisposeWith(this);

			this.OnEvent<LogoutEvent>().Subscribe(p =>
			{
				Choose(KnapsackTop.All);
			}).DisposeWith(this);

			View.RefreshView = () =>
			{
				Choose(_curType);
			};
		}

		/// <summary>
		/// This is async void, so Init continues while the header is still being created, and the
		/// header's title is set only once it exists.
		/// </summary>
		private async void OpenHeader(GameObjectRef refs)
		{
			GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
			header.Init(this, "所有物品", GuiHeader.BackType.Blod);
		}

		public override void Open()
		{
			base.Open();
			Choose(KnapsackTop.All);
		}

		/// <summary>
		/// 选中tab。
		/// </summary>
		private void Choose(KnapsackTop type)
		{
			_toggleMap[type].isOn = true;
			_curType = type;
			// The enum value is cast to int and passed as the category id.
			View.ExecuteGetKnapsacks((int) _curType);
		}

		/// <summary>
		/// 按钮监听。
		/// </summary>
		private void OnClick(GameObject obj)
		{
			AudioManager.Instance.PlayAudio("click");
			// Only the five registered buttons raise this handler, so the name lookup finds a key.
			_curType = _btnMap[obj.name];
			View.ExecuteChangeFigures((int) _curType);
		}
	}
}
