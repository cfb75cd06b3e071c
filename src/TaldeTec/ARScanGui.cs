/*
 * Holds a scan screen and Dir. The screen only wires its Back and ScanGuide buttons, both of which
 * close it, closes MainGui when it appears, and announces entering and leaving scan mode. Dir
 * turns this object so that DirImage points toward a target that is away from the middle of the
 * screen. It projects the target through the AR camera, or through CarCamera when IsFrontCamera is
 * set, and hides the arrow once the target is near screen centre.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
	public class ARScanGui : BaseArScanGui
	{
		public override void Init()
		{
			base.Init();
			GameObjectRef goRef = GetComponent<GameObjectRef>();

			EventTriggerListener.Get(goRef["Back"]).OnClick += Back_OnClick;
			EventTriggerListener.Get(goRef["ScanGuide"]).OnClick += ScanGuide_OnClick;
		}

		public override void OnAppearStart()
		{
			base.OnAppearStart();
			GuiManager.Instance.Close("MainGui");
		}

		public override void Open()
		{
			base.Open();

			Publish(new Assets.Code.Common.SimpleClasses.EnterArScanMode() { BaseGui = this });
		}

		public override void Close()
		{
			base.Close();

			Publish(new Assets.Code.Common.SimpleClasses.ExitArScanMode () { BaseGui = this });
		}

		private void Back_OnClick(GameObject obj)
		{
			GuiManager.Instance.Close(this);
		}

		private void ScanGuide_OnClick(GameObject obj)
		{
			GuiManager.Instance.Close(this);
		}
	}

	public class Dir : MonoBehaviour
	{
		public GameObject DirImage;
		public RectTransform Rect;

		private Transform _target;

		private Transform _pos;
		[HideInInspector]
		public bool IsPlay
		{
			private get
			{
				return _isPlay;
			}
			// Turning play off clears the latched target and hides the arrow, so the next play
			// latches again from _target.
			set
			{
				_isPlay = value;
				if (!_isPlay)
				{
					_pos = null;
					DirImage.SetActive(false);
				}
			}
		}
		[HideInInspector]
		public bool IsFrontCamera;
		[HideInInspector]
		public Camera CarCamera;
		private bool _isPlay;

		public void SetTarget(Transform target)
		{
			_target = target;
		}

		private void Update()
		{
			if (_target == null)
			{
				return;
			}
			if (IsPlay)
			{
				if (IsFrontCamera)
				{
					// _pos latches _target on the first frame it is active; a later SetTarget has
					// no effect until IsPlay is set false.
					if (_pos == null && _target.gameObject.activeSelf)
					{
						_pos = _target;
					}
					DirVideo2();
				}
				else
				{
					if (_pos == null && _target.gameObject.activeSelf)
					{
						_pos = _target;
					}
					DirVideo();
				}
			}
		}

		private void DirVideo()
		{
			if (_pos == null || !_pos.gameObject.activeSelf)
			{
				return;
			}
			Vector3 pos = CameraHelper.Instance.ArCamera.WorldToScreenPoint(_pos.position);
			// Offset in pixels from screen centre. The arrow hides while it stays within 610
			// horizontally and 1050 vertically.
			Vector2 direction = new Vector2(pos.x - Screen.width / 2f, pos.y - Screen.height / 2f);
			if (Mathf.Abs(direction.x) <= 610 && Mathf.Abs(direction.y) <= 1050)
			{
				if (DirImage.activeSelf)
				{
					DirImage.SetActive(false);
				}
			}
			else
			{
				// Atan2 gives radians and the factor turns them into degrees. A point behind the
				// camera has negative z and its projection is mirrored, so it is turned a further
				// 180 degrees. A target straight to the right, offset (800, 0), gives 0 degrees
				// and a z rotation of -180.
				float single = Mathf.Atan2(direction.y, direction.x) * 57.29578f;
				if (pos.z < 0f)
				{
					single -= 180f;
				}
				Vector3 angle = gameObject.transform.localEulerAngles;
				angle.z = single - 180;
				gameObject.transform.localEulerAngles = angle;
				DirImage.SetActive(true);
			}
		}

		private void DirVideo2()
		{
			// Same as DirVideo but through CarCamera, and it does nothing until CarCamera is
			// assigned.
			if (_pos == null || !_pos.gameObject.activeSelf || CarCamera == null)
			{
				return;
			}

			Vector3 pos = CarCamera.WorldToScreenPoint(_pos.position);
			Vector2 direction = new Vector2(pos.x - Screen.width / 2f, pos.y - Screen.height / 2f);

			if (Mathf.Abs(direction.x) <= 610 && Mathf.Abs(direction.y) <= 1050)
			{
				if (DirImage.activeSelf)
				{
					DirImage.SetActive(false);
				}
			}
			else
			{
				float single = Mathf.Atan2(direction.y, direction.x) * 57.29578f;
				if (pos.z < 0f)
				{
					single -= 180f;
				}
				Vector3 angle = gameObject.transform.localEulerAngles;
				angle.z = single -180;
				gameObject.transform.localEulerAngles = angle;
				DirImage.SetActive(true);
			}
		}

		private void DirFrontCamera()
		{
			if (_pos == null || !_pos.gameObject.activeSelf || CarCamera == null)
			{
				return;
			}
			if (Mathf.Abs(_pos.localPosition.x) <= 10) // 已经快到了
			{
				if (Mathf.Abs(_pos.localPosition.y) <= 18) // 已经快到了
				{
					if (DirImage.activeSelf)
					{
						DirImage.SetActive(false);
					}
					return;
				}
			}
			float single = Mathf.Atan2(_pos.localPosition.y, _pos.localPosition.x) * 57.29578f;
			single -= 180;
			Vector3 angle = gameObject.transform.localEulerAngles;
			angle.z = single;
			gameObject.transform.localEulerAngles = angle;
			DirImage.SetActive(true);
		}
	}
}
