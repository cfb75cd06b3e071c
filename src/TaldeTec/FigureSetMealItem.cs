/*
 * A clickable tile for one figure set. SetViewModel fills in the cover, progress and name, and
 * builds the click action that opens PathKnapsackGui with the view model and a figure id.
 * ShowEffect stores a figure id and an end callback, then shows a panel effect. When that effect's
 * AniCallback fires, it hides itself, disables AniTor and runs the callback. A user click always
 * opens the GUI with figure id -1, while OnClick(true) passes the id stored by ShowEffect.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class FigureSetMealItem : MonoBehaviour
	{
		[SerializeField] private Image _bgImage;
		[SerializeField] private GameObject _maskGo;
		[SerializeField] private Text _processText;
		[SerializeField] private Text _name;
		public Animator AniTor;
		[SerializeField] private GameObject _panelEffectPrefab;
		private GameObject _panelEffectGo;
		private Action<bool> _onClick;
		private Action _playEffectEnd;
		private int _figureId;

		private void Awake()
		{
			EventTriggerListener.Get(_bgImage.gameObject).OnClick += o =>
			{
				AudioManager.Instance.PlayAudio("view_figures");
				OnClick(false);
			};

			// The effect is created once per tile under this transform and starts inactive. Its
			// own callback hides it again, so ShowEffect can replay it.
			_panelEffectGo = Instantiate(_panelEffectPrefab);
			_panelEffectGo.transform.SetParent(transform, false);
			_panelEffectGo.GetComponent<AniCallback>().Callback = () =>
			{
				_panelEffectGo.SetActive(false);
				AniTor.enabled = false;
				if (_playEffectEnd == null)
				{
					return;
				}

				_playEffectEnd();
			};
			_panelEffectGo.SetActive(false);

			GetComponent<AniCallback>().Callback = () =>
			{
				AniTor.enabled = false;
			};
		}

		/// <summary>
		/// 图鉴item.
		/// </summary>
		public async void SetViewModel(FigureSetMealItemViewModel vm)
		{
			// The lambda captures vm, so each SetViewModel call replaces the click target. OnClick
			// before the first call does nothing because _onClick is still null.
			_onClick = isPlayEffect =>
			{
				if (!isPlayEffect)
				{
					_figureId = -1;
				}

				FensaBex.Common.GuiManager.Instance.Open<PathKnapsackGui>(vm, _figureId);
			};

            if (!string.IsNullOrEmpty(vm.Cover))
            {
                // This is async void, so when a cover is set, the mask, progress and name below
                // are only filled in after the texture loads.
                _bgImage.ChangeImageSprite(await ImageCacheService.Instance.LoadTexture2DFromServer(vm.Cover));
            }

			// Scale zero hides the mask once at least one figure is complete. For example,
			// CompleteNum 0 keeps the mask at full size.
			_maskGo.transform.localScale = vm.CompleteNum > 0 ? Vector3.zero : Vector3.one;
			_processText.text = string.Format("{0}/{1}", vm.CompleteNum, vm.FigureNum);

			_name.text = vm.Name;
		}

		/// <summary>
		/// 播放发现图鉴特效。
		/// </summary>
		public void ShowEffect(int figureId, Action callback)
		{
			_figureId = figureId;

			_panelEffectGo.SetActive(true);
			_playEffectEnd = callback;
		}

		/// <summary>
		/// 显示选择前往开启阶段界面。
		/// </summary>
		public void OnClick(bool isPlayEffect)
		{
			if (_onClick == null)
			{
				return;
			}

			_onClick(isPlayEffect);
		}
	}
}
