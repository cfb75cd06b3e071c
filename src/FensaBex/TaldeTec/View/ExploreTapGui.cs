/*
 * Drives the tape-listening panel for one explore. SetArgs receives the explore id, announces it
 * with a RefreshTapEvent and animates the role panel and tape panel in. The listen button slides
 * the role panel away and reveals the player, whose touch toggles playback through the
 * AudioHelper. While audio plays, Update counts down the remaining seconds and spawns drifting
 * note objects taken from a reuse pool. The playback callback or the close button runs
 * TapToPocket, which publishes CompleteTapEvent, stops audio, shrinks the player into the pocket
 * and then closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace FensaBex.TaldeTec.View
{
    public class ExploreTapGui : BaseGui
    {
        /// <summary>
        /// Index 0 is shown while playback is stopped or paused and index 1 while it is playing;
        /// see SetPlay.
        /// </summary>
        [SerializeField] private Sprite[] _playBtnSprites;
        /// <summary>
        /// Supplies the tape whose Audio key Play_OnClick loads when playback starts from scratch.
        /// </summary>
        [SerializeField] private TapView _view;

        private AudioHelper _audioHelper;

        private GameObject _rolePanel;
        private GameObject _tapPanel;
        private GameObject _bgLight;
        private GameObject _readyToPlay;
        private GameObject _notPrefab1;
        private GameObject _notPrefab2;

        private Image _playBtnImage;
        private Image _playerTouch;
        private Text _clipTime;
        private Text _audioName;

        private Transform _pocket;
        private Transform _noteShowParent;

        /// <summary>
        /// True while the player is meant to be playing; each player touch toggles it, and the
        /// playback callback and Close clear it.
        /// </summary>
        private bool _isPlay;
        /// <summary>
        /// Set by SetArgs when the explore id differs from the previous opening; ListenBtn_OnClick
        /// then starts playback without a touch.
        /// </summary>
        private bool _isFirstIn;

        private AudioClip _clip;

        private int _routeId;
        private int _exploreId;
        /// <summary>
        /// Kept across openings so a repeated id can be detected; it starts at 0, so a first
        /// opening with id 0 does not count as first.
        /// </summary>
        private int _lastExploreId;
        private int _tapeLength;

        /// <summary>
        /// Seconds of playing time since the last note was spawned; reset to 0 each time one is
        /// created.
        /// </summary>
        private float _effectTime;

        private const string NameFormat = "录音带{0}";
        private const string TimeFormat = "{0}s";

        private const float GotoPocketTime = 1.3f;

        private const float NoteCreateTime = 2.8f;
        private const float NoteLifeTime = 2f;
        /// <summary>
        /// Added to a note's anchored position on every frame of its life.
        /// </summary>
        private const float NoteMoveRate = 3f;

        /// <summary>
        /// Pool of hidden notes waiting for reuse; _activeNotes holds the ones currently shown.
        /// </summary>
        private readonly List<GameObject> _removeNotes = new List<GameObject>();
        private readonly List<GameObject> _activeNotes = new List<GameObject>();

        /// <summary>
        /// Slot 0 is the audio-name position before listening, which Close restores; slot 1 is the
        /// position after the listen button is pressed.
        /// </summary>
        private readonly Vector2[] _audioNamePos = new[]
        {
            new Vector2(0, 124.61f),
            new Vector2(0, 186.9f)
        };

        /// <summary>
        /// Init shows one of these lines at random; the integer Random.Range excludes 5, so indices
        /// 0 to 4 can all be picked.
        /// </summary>
        private readonly string[] _says = new[]
        {
            "诶！这个好像是爷爷的录音带",
            "这里好像有爷爷留下的线索",
            "爷爷好像有话对我们说",
            "这是爷爷留下的录音带",
            "来听听爷爷说什么吧"
        };

        public ExploreTapGui()
        {
        }

        public override void Init()
        {
            base.Init();

            _audioHelper = GetComponent<AudioHelper>();

            var refs = GetComponent<GameObjectRef>();

            refs["Say"].GetComponent<Text>().text = _says[Random.Range(0, 5)];

            _tapPanel = refs["TapPanel"];
            _rolePanel = refs["RolePanel"];
            _bgLight = refs["Light"];
            _readyToPlay = refs["ReadyToPlay"];

            _playBtnImage = refs["PlayBtn"].GetComponent<Image>();
            _playerTouch = refs["Player"].GetComponent<Image>();
            _clipTime = refs["Time"].GetComponent<Text>();
            _audioName = refs["AudioName"].GetComponent<Text>();
            _pocket = refs["Pocket"].transform;
            _noteShowParent = refs["NoteShow"].transform;

            _notPrefab1 = refs["Note_0"];
            _notPrefab2 = refs["Note_1"];

            // The player image's own click runs Play_OnClick, so it acts as the play/pause button
            // once its raycast is enabled.
            EventTriggerListener.Get(refs["ListenBtn"]).OnClick += ListenBtn_OnClick;
            EventTriggerListener.Get(_playerTouch.gameObject).OnClick += Play_OnClick;
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += Close_BtnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();

            _exploreId = (int) args[0];
            // Example: opening with ids 3, 3, 4 gives true, false, true.
            _isFirstIn = _exploreId != _lastExploreId;
            _lastExploreId = _exploreId;

            this.Publish(new RefreshTapEvent
            {
                ExploreId = _exploreId
            });

            _audioName.text = string.Format(NameFormat, "名称");

            _playerTouch.transform.localScale = Vector3.one;
            // Touches on the player are ignored until ListenBtn_OnClick turns raycasts back on.
            _playerTouch.raycastTarget = false;
            _playerTouch.transform.rectTransform().anchoredPosition = Vector2.zero;

            _tapPanel.transform.localScale = Vector3.zero;

            // The tape panel starts at scale 0 and only grows after the role panel has slid to x
            // 0, so the two 0.5 s animations run one after the other.
            _rolePanel.transform.DOLocalMoveX(0, 0.5f).onComplete = () =>
            {
                _tapPanel.transform.DOScale(Vector3.one, 0.5f).onComplete = () =>
                {
                   
                };
            };

            _playBtnImage.transform.localScale = Vector3.zero;

            SetPlay(false);
        }

        public override void Close()
        {
            base.Close();

            _isPlay = false;
            _isFirstIn = false;

            _readyToPlay.transform.localScale = Vector3.zero;
            _playBtnImage.transform.localScale = Vector3.zero;
            _bgLight.transform.localScale = Vector3.one;
            _audioName.rectTransform.anchoredPosition = _audioNamePos[0];
            _clipTime.text = string.Format(TimeFormat, 0);

            _audioHelper.Stop();

            ClearNotes();
        }

        private void ListenBtn_OnClick(GameObject obj)
        {
           
            // Every reveal step waits for the 0.3 s slide-out, so the player cannot be touched
            // before the role panel has left the screen.
            _rolePanel.transform.DOLocalMoveX(-Screen.width, 0.3f).onComplete = () =>
            {
                _readyToPlay.transform.localScale = Vector3.one;
                _playBtnImage.transform.localScale = Vector3.one;
                _bgLight.transform.localScale = Vector3.zero;
                _playBtnImage.transform.localScale = Vector3.one;
                _audioName.rectTransform.anchoredPosition = _audioNamePos[1];
                _playerTouch.raycastTarget = true;
                // Auto-start happens only on the first listen for a new explore id; null is passed
                // because Play_OnClick does not use its argument.
                if (_isFirstIn)
                {
                    Play_OnClick(null);
                }
            };
        }

        private async void Play_OnClick(GameObject obj)
        {
            // The flipped flag chooses the branch: true starts or resumes, false pauses.
            _isPlay = !_isPlay;
            if (_isPlay)
            {
                // A paused helper resumes where it stopped; otherwise the clip is loaded by the
                // tape's Audio key and played from the start with AudioCallback.
                if (_audioHelper.IsPause)
                    _audioHelper.PlayAtferPause(AudioCallback);
                else
                {
                    _clip = await ResourceService.Instance.LoadAudioClipAsync(_view.Tap.Audio);
                    _audioHelper.Play(_clip, AudioCallback);
                }
            }
            else
            {
                _audioHelper.Pause();
            }

            // Because the method is async void, on the load path this line runs only after the
            // clip has loaded and started.
            SetPlay(!_isPlay);
        }

        private void Close_BtnClick(GameObject obj)
        {
            TapToPocket();
        }

        private void SetPlay(bool enable)
        {
            // Passing true selects sprite 0 and false selects sprite 1; callers pass !_isPlay, so
            // the playing state shows sprite 1.
            _playBtnImage.sprite = _playBtnSprites[enable ? 0 : 1];
        }

        private void Update()
        {
            if (_clip != null && _audioHelper.IsPlaying)
            {
                // The cast truncates the remaining time: a 12.7 s clip at 3.2 s shows 9s.
                _clipTime.text = string.Format(TimeFormat, (int) (_clip.length - _audioHelper.Time));
                ShowAudioEffect();
            }
        }

        private void AudioCallback()
        {
            // Runs as the callback handed to the AudioHelper play calls; it resets the button
            // sprite and sends the tape to the pocket, which closes the window.
            _isPlay = false;
            SetPlay(true);
            TapToPocket();
        }

        private void ShowAudioEffect()
        {
            if (_audioHelper.IsPlaying)
            {
                _effectTime += Time.deltaTime;
                // With NoteCreateTime at 2.8 s, a note appears after each 2.8 s of playing time;
                // paused time adds nothing because Update calls this only while playing.
                if (_effectTime > NoteCreateTime)
                {
                    _effectTime = 0;
                    var obj = CreateNote();
                    var angle = Random.Range(0, 360);
                    // The direction is the cosine and sine of a random integer from 0 to 359,
                    // passed straight to Mathf.
                    var moveDir = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
                    StartCoroutine(DelayToDestory(moveDir, obj));
                }
            }
        }

        private GameObject CreateNote()
        {
            GameObject obj;
            // Reuse takes the oldest pooled note and moves it back to the centre of the note
            // parent; only an empty pool instantiates a copy of one of the two note templates,
            // picked at random.
            if (_removeNotes.Count > 0)
            {
                obj = _removeNotes[0];
                obj.transform.rectTransform().anchoredPosition = Vector3.zero;
                _removeNotes.RemoveAt(0);
            }
            else
            {
                var res = Random.Range(0, 2) == 0 ? _notPrefab1 : _notPrefab2;
                obj = GameObject.Instantiate(res);
                // Passing false keeps the template's local layout instead of its world position
                // under the new parent.
                obj.transform.SetParent(_noteShowParent, false);
            }

            obj.SetActive(true);
            _activeNotes.Add(obj);
            return obj;
        }

        private IEnumerator DelayToDestory(Vector2 moveDir, GameObject obj)
        {
            // Moves the note every frame until 2 s of frame time have passed, then stops its
            // tweens, hides it and returns it to the pool.
            var curLife = NoteLifeTime;
            while (curLife > 0)
            {
                obj.transform.rectTransform().anchoredPosition += NoteMoveRate * moveDir;
                curLife -= Time.deltaTime;
                yield return 0;
            }

            obj.transform.DOKill();
            obj.SetActive(false);
            _activeNotes.Remove(obj);
            _removeNotes.Add(obj);
        }

        private void ClearNotes()
        {
            // Hides every shown note and moves it into the pool, then empties the active list.
            for (int i = 0; i < _activeNotes.Count; i++)
            {
                _activeNotes[i].SetActive(false);
                _removeNotes.Add(_activeNotes[i]);
            }

            _activeNotes.Clear();
        }

        private void TapToPocket()
        {
            // Published first, so listeners learn the tape is done for this explore id whether
            // playback or the close button ended it.
            this.Publish(new CompleteTapEvent
            {
                ExploreId = _exploreId
            });

            _playBtnImage.transform.localScale = Vector3.zero;
            _audioHelper.Stop();
            ClearNotes();
            // Scale and move run together for 1.3 s; only the move's completion closes the window.
            _playerTouch.transform.DOScale(0, GotoPocketTime);
            _playerTouch.transform.DOMove(_pocket.position, GotoPocketTime).onComplete =
                () =>
                {
                    GuiManager.Instance.Close(this);
                };
        }
    }
}
