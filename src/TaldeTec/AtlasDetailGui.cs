/*
 * Atlas detail screen that turns horizontal swipes into NextPictureEvent messages. Swipes are read
 * in OnGUI and gated by _isNext. A swipe clears it, and it is set again 0.3 seconds after a
 * NextPictureOverEvent arrives, so one picture change finishes before the next swipe counts.
 * SetArgs turns the opening arguments into a SetAtlasPlaceIdEvent.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 图集 详情界面
    /// </summary>
    public class AtlasDetailGui : BaseGui
    {
        public AtlasDetailGui()
        {
            
        }
        
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            
            EventTriggerListener.Get(refs["SaveBtn"]).OnClick += SaveBtn_OnClick;
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
          
            this.OnEvent<NextPictureOverEvent>().Subscribe(NextOver).DisposeWith(this);
        }
        
          

        public override void Open()
        {
            base.Open();
            _isNext = true;
        }

        private void NextOver(NextPictureOverEvent evt)
        {
            // Invoke looks the method up by name, so renaming WaitNextPicture silently stops
            // swipes from being re-enabled.
            Invoke("WaitNextPicture",0.3f);
        }

        private void WaitNextPicture()
        {
            _isNext = true;
        }
        
       

        private bool _isNext;

        Vector2 _first = Vector2.zero;
        Vector2 _second = Vector2.zero;
        void OnGUI()
        {
            if (!_isNext)
            {
                return;
            }

            if (Event.current.type == EventType.MouseDown)
            {
                _first = Event.current.mousePosition;
             
            }

            if (Event.current.type == EventType.MouseUp)
            {
                _second = Event.current.mousePosition;
                
                // A swipe needs more than 70 pixels horizontally and under 120 vertically. E.g.
                // down at (100, 200) and up at (20, 210) give dx 80 and dy 10, so it counts as a
                // leftward swipe and publishes Direction.Right.
                if (Mathf.Abs(_second.x - _first.x) <= 70 || Mathf.Abs(_second.y - _first.y) >= 120)
                {
                    return;
                }

                // Since dx exceeds 70 here, exactly one of the two branches below runs.
                _isNext = false;
                if (_second.x < _first.x)
                {
                    print("左");
                    this.Publish(new NextPictureEvent()
                    {
                        Direction = Direction.Right
                    });
                }
                if (_second.x > _first.x)
                {
                    print("右");
                    this.Publish(new NextPictureEvent()
                    {
                        Direction = Direction.Left
                    });
                }
                
                _first = _second;
            }
        }
        
        public override void SetArgs()
        {
            base.SetArgs();
            // Non-empty args need numeric strings at index 0 and 1, plus index 2 when the type is
            // not 1; otherwise int.Parse or the index throws.
            if (args.Length == 0)
            {
                return;
            }
            var type = int.Parse(args[0].ToString());
            
            var aboutPlaceId = int.Parse(args[1].ToString());
            
            // Type 1 sends the id as PlaceId, starting at picture 0; other types send it as
            // AtlasId, with args[2] as the starting picture.
            if (type == 1)
            {
                this.Publish(new SetAtlasPlaceIdEvent()
                {
                    PlaceId = aboutPlaceId,
                    CurrentId = 0,
                    Type = (AtlasType)type
                });
            }
            else
            {
                print("#" +int.Parse(args[2].ToString()));
                this.Publish(new SetAtlasPlaceIdEvent()
                {
                    AtlasId = aboutPlaceId,
                    CurrentId = int.Parse(args[2].ToString()),
                    Type = (AtlasType)type
                });
            }
        }
        
        void SaveBtn_OnClick(GameObject obj)
        {
            print("保存图片");
        }
        
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
