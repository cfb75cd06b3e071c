/*
 * A kernel service that measures frames per second over half-second windows in Update. OnGUI
 * returns early unless IsDebug is set and Setup has built the style.
 */
using UnityEngine;

namespace TaldeTec
{
    public class DebugService : DebugServiceBase
    {
        
        private GUIStyle _guiStyle;
        public bool IsDebug = false;
        private float _lastUpdateShowTime;
        private int _frameUpdate = 0;
        private float _fps;
        private readonly float _updateShowDeltaTime = 0.5f;
 
        public override void Setup()
        {
            base.Setup();
 
            _guiStyle = new GUIStyle()
            {
                fontSize = 30,
                normal = new GUIStyleState() {textColor = new Color(0f, 0f, 0f)}
            };
 
            // Sets the start of the first window; before Setup this is 0, so the first figure
            // would span all the time since startup.
            _lastUpdateShowTime = Time.realtimeSinceStartup;
        }
 
        void Update()
        {
            _frameUpdate++;
            if (Time.realtimeSinceStartup - _lastUpdateShowTime >= _updateShowDeltaTime)
            {
                // Frames divided by elapsed real time: 31 frames over 0.52 s gives about 59.6, and
                // then the window restarts.
                _fps = _frameUpdate / (Time.realtimeSinceStartup - _lastUpdateShowTime);
                _frameUpdate = 0;
                _lastUpdateShowTime = Time.realtimeSinceStartup;
            }
        }
 
        private void OnGUI()
        {
            if (!IsDebug || _guiStyle == null)
            {
                return;
            }  
        }
    }
}
