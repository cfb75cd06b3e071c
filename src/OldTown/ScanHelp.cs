/*
 * Shows the scan help images as a carousel of two Image components that trade places. One rests at
 * x=0 while the other slides in from 450 units to either side and the first slides out. Textures
 * are fetched from the server after Init, and until they arrive Prev and Next do nothing. The help
 * buttons and a swipe that starts on the UI element named Content both drive Prev and Next, and
 * _isMove blocks new moves until the current slide's tween completes.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;

namespace OldTown
{
    public class ScanHelp : MonoBehaviour
    {
        private List<Texture2D> _scanTextures;
        public Image Image1;
        public Image Image2;

        private int _index;
        private Texture2D _otherTexture;
        private bool _isMove;
        /// <summary>
        /// 1 when Image1 is the visible one and 2 when Image2 is; it changes only in the slide's
        /// OnComplete.
        /// </summary>
        private int _imageIndex = 1;


        private float _fingerBeginX;
        private float _fingerBeginY;
        private float _fingerCurrentX;
        private float _fingerCurrentY;
        private float _fingerSegmentX;
        private float _fingerSegmentY;
        /// <summary>
        /// NULL is idle, TOUCH means a press began over Content, and ADD means this press already
        /// produced a slide, so one drag gives at most one slide until release.
        /// </summary>
        private int _fingerTouchState;
        private float _fingerActionSensitivity = Screen.width * 0.05f;
        private readonly int FINGER_STATE_NULL = 0;
        private readonly int FINGER_STATE_TOUCH = 1;
        private readonly int FINGER_STATE_ADD = 2;

        public void Init()
        {
            GetScanImage();
        }

        private async void GetScanImage()
        {
            _scanTextures = new List<Texture2D>();
            var discerns = await ServeService.Instance.GetScanDiscerns();
            if(discerns==null)
                return;
            // Textures load one after another, so the list keeps the server's order.
            for (int i = 0; i < discerns.Count; i++)
            {
                Texture2D tex = await ImageCacheService.Instance.LoadTexture2DFromServer(discerns[i].DiscernImage);
                _scanTextures.Add(tex);
            }

            if (_scanTextures.Count == 0)
                return;
            _index = 0;
            UnityUtils.ChangeImageSprite(Image1, _scanTextures[_index]);
            // Image2 is preloaded with the following texture, wrapping around when there is a
            // single image. With three textures, Image1 shows 0 and Image2 shows 1.
            UnityUtils.ChangeImageSprite(Image2, _scanTextures[(_index + 1) % _scanTextures.Count]);
            _imageIndex = 1;
        }

        public void Prev()
        {
            if (_isMove || _scanTextures == null || _scanTextures.Count == 0)
            {
                return;
            }

            _isMove = true;
            // Wraps backwards: with three textures, index 0 goes to 2.
            if (_index == 0)
            {
                _index = _scanTextures.Count - 1;
            }
            else
            {
                _index--;
            }

            _otherTexture = _scanTextures[_index];
            if (_imageIndex == 1)
            {
                UnityUtils.ChangeImageSprite(Image2, _otherTexture);
                // The visible image leaves to the right while the hidden one is snapped to -450
                // with a zero-length tween and slides in to 0 over half a second.
                Image1.transform.DOLocalMoveX(450f, 0.5f);
                Image2.transform.DOLocalMoveX(-450, 0);
                Image2.transform.DOLocalMoveX(0f, 0.5f).OnComplete(() =>
                {
                    _imageIndex = 2;
                    _isMove = false;
                });
            }
            else
            {
                UnityUtils.ChangeImageSprite(Image1, _otherTexture);
                Image2.transform.DOLocalMoveX(450, 0.5f);
                Image1.transform.DOLocalMoveX(-450, 0);
                Image1.transform.DOLocalMoveX(0f, 0.5f).OnComplete(() =>
                {
                    _imageIndex = 1;
                    _isMove = false;
                });
            }
        }


        public void Next()
        {
            if (_isMove || _scanTextures == null || _scanTextures.Count == 0)
            {
                return;
            }


            _isMove = true;
            if (_index == _scanTextures.Count - 1)
            {
                _index = 0;
            }
            else
            {
                _index++;
            }

            _otherTexture = _scanTextures[_index];
            if (_imageIndex == 1)
            {
                UnityUtils.ChangeImageSprite(Image2, _otherTexture);
                // Mirrors Prev: the visible image leaves to the left and the new one enters from
                // +450.
                Image1.transform.DOLocalMoveX(-450f, 0.5f);
                Image2.transform.DOLocalMoveX(450f, 0);
                Image2.transform.DOLocalMoveX(0f, 0.5f).OnComplete(() =>
                {
                    _imageIndex = 2;
                    _isMove = false;
                });
            }
            else
            {
                UnityUtils.ChangeImageSprite(Image1, _otherTexture);
                Image2.transform.DOLocalMoveX(-450, 0.5f);
                Image1.transform.DOLocalMoveX(450, 0);
                Image1.transform.DOLocalMoveX(0f, 0.5f).OnComplete(() =>
                {
                    _imageIndex = 1;
                    _isMove = false;
                });
            }
        }

		void Start()
		{
			_fingerActionSensitivity = Screen.width * 0.05f;
			_fingerBeginX = 0f;
			_fingerBeginY = 0f;
			_fingerCurrentX = 0f;
			_fingerCurrentY = 0f;
			_fingerSegmentX = 0f;
			_fingerSegmentY = 0f;
			_fingerTouchState = FINGER_STATE_NULL;
		}

        void Update()
        {
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				if(_fingerTouchState == FINGER_STATE_NULL)
				{
                    GameObject obj = HedgehogTeam.EasyTouch.EasyTouch.instance.GetFirstUIElement(Input.mousePosition);
					if (obj != null && obj.name == "Content")
					{
						_fingerTouchState = FINGER_STATE_TOUCH;
						_fingerBeginX = Input.mousePosition.x;
						_fingerBeginY = Input.mousePosition.y;
					}
				}
			}
			if(_fingerTouchState == FINGER_STATE_TOUCH)
			{
				_fingerCurrentX = Input.mousePosition.x;
				_fingerCurrentY = Input.mousePosition.y;
				_fingerSegmentX = _fingerCurrentX - _fingerBeginX;
				_fingerSegmentY = _fingerCurrentY- _fingerBeginY;
			}
			if(_fingerTouchState == FINGER_STATE_TOUCH)
			{
				// Compares squared lengths to avoid a square root. On a 1080-pixel-wide screen the
				// threshold is 54, so a drag of (40, 40) gives 3200 > 2916 and triggers.
				float length = _fingerSegmentX * _fingerSegmentX + _fingerSegmentY * _fingerSegmentY;
				if(length > _fingerActionSensitivity * _fingerActionSensitivity)
				{
					ToAddFingerAction();
				}
			}
			// Releasing the button resets the state, whether or not a slide was triggered.
			if(Input.GetKeyUp(KeyCode.Mouse0))
			{
				_fingerTouchState = FINGER_STATE_NULL;
			}
        }

		/// <summary>
		/// 拖拽判定
		/// </summary>
		private void ToAddFingerAction()
		{
			// Keeps only the larger axis. Only a drag that is mainly rightward calls Prev, while
			// left, up and down all call Next. So (-80, 20) and (10, -60) go Next and (70, 30)
			// goes Prev.
			_fingerTouchState = FINGER_STATE_ADD;
			if(Mathf.Abs(_fingerSegmentX) > Mathf.Abs(_fingerSegmentY))
			{
				_fingerSegmentY = 0f;
			}
			else
			{
				_fingerSegmentX = 0f;
			}
			if (!(_fingerSegmentY > 0f) && _fingerSegmentX > 0)
			{
                Prev();
			}
            else
            {
                Next();
			}
		}
    }
}
