/*
 * Shows the figures of one set meal on a panel scaled to the canvas width. ShowFigures clears the
 * list and asks the SetMealShow view to refresh. UpdateView, set as the view's update hook,
 * refreshes one ItemList slot per figure item and draws each through DrawFigureItem. The figure id
 * passed as readyToActive is drawn unlit even when obtained. GetFigureItem looks up a drawn item
 * by figure id.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
	/// <summary>
	/// 套餐显示面板。
	/// </summary>
	public class FigureSetMealItemPanel : uFrameComponent
	{
		public Image BackGround;
		public SetMealShowView View;
		[SerializeField] private ItemList _itemList;

		private int _delayToActiveFigureId;

		private int _setMealId = -1;

		private void Awake()
		{
			View.ViewModelObject = uFrameKernel.Container.Resolve<SetMealShowController>().Create("SetMealShow");
			View.UpdateView = UpdateView;
		}

		public void Reset()
		{
			_itemList.Reset();
		}

		/// <summary>
		/// 设置缩放。
		/// </summary>
		public void SetScale(float scale = 1)
		{
			// Width is measured against 750 units. For example, a canvas 1500 wide with scale 0.5
			// gives a localScale of 1.
			var rate = ScreenUtils.MainCanvasSize.x / 750;
			transform.localScale = Vector3.one * rate * scale;
		}

		public void ShowFigures(int setMealId, int readyToActive = -1)
		{
			_delayToActiveFigureId = readyToActive;
			_itemList.Reset();
			View.ExecuteRefreshSetMealShow(setMealId);
			// The stored id is read back from the view after the refresh, and only when the
			// requested id differs from the current one.
			if (_setMealId != setMealId)
			{
				_setMealId = View.SetMealShow.SetMealId;
			}
		}

		private void UpdateView()
		{
			for (int i = 0; i < View.SetMealShow.SetMealShowFigureItems.Count; i++)
			{
				_itemList.Refresh(i, i, DrawFigureItem);
			}
		}

		private async void DrawFigureItem(int index, GameObject obj)
		{
			// Slots are filled in reverse order. With 3 items, slot 0 draws item 2 and slot 2
			// draws item 0.
			int realIndex = View.SetMealShow.SetMealShowFigureItems.Count - index - 1;
			FigureItem figure = obj.GetComponent<FigureItem>();
			SetMealShowFigureItemViewModel vm = View.SetMealShow.SetMealShowFigureItems[realIndex];
			figure.FigureId = vm.FigureId;
			figure.SelfRectTransform.anchoredPosition = vm.Pos;
			bool isObtain = vm.IsObtain;
			// An obtained figure that matches the pending activation id is drawn as not yet
			// obtained.
			if (isObtain && _delayToActiveFigureId == figure.FigureId)
			{
				isObtain = false;
			}

			figure.SetLight(isObtain);

			string iconName = vm.IconName;
			if (!string.IsNullOrEmpty(iconName))
			{
				// Because of the await, an item with an icon becomes active only after the icon
				// loads. An item without an icon name is activated at once.
				figure.Icon.ChangeImageSprite(await ImageCacheService.Instance.LoadTexture2DFromServer(iconName));
				figure.Icon.SetNativeSize();
			}

			figure.gameObject.SetActive(true);
		}

		/// <summary>
		/// 获取对应的图鉴物体。
		/// </summary>
		public FigureItem GetFigureItem(int figureId)
		{
			// Returns the first slot whose FigureId matches, or null when none does.
			for (int i = 0; i < _itemList.Count; i++)
			{
				FigureItem figureItem = _itemList[i].GetComponent<FigureItem>();
				if (figureItem.FigureId == figureId)
				{
					return figureItem;
				}
			}

			return null;
		}
	}
}
