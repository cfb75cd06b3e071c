/*
 * Shows a popup with one accomplishment's name, condition, earned time and icon. Init wires it
 * from named child references, and SetData fills it and switches between an earned look and a
 * not-earned look. The close button hands the panel back to GuiManager, so Init must run before
 * SetData or the close click.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AccomplishmentDetailGui : BaseGui
    {
        public Material DefaultGray;

        private Image _iconImage;
        private Text _name;
        private Text _getTime;
        private Text _condition;

        private GameObject _getTimeObj;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _iconImage = refs["IconImage"].GetComponent<Image>();
            _name = refs["Name"].GetComponent<Text>();
            _getTimeObj = refs["GetTime"];
            _getTime = _getTimeObj.GetComponent<Text>();
            _condition = refs["Condition"].GetComponent<Text>();
            EventTriggerListener.Get(refs["Close"]).OnClick += Close_OnClick;
        }

        public void SetData(string accomplishmentName, Texture2D icon, int state, string time, string condition)
        {
            _name.text = accomplishmentName;
            _condition.text = condition;
            _getTime.text = time + " 获得成就";
            // A null icon leaves whatever sprite the image already had, so a reused panel can keep
            // showing an earlier icon.
            if (icon != null)
            {
                UnityUtils.ChangeImageSprite(_iconImage, icon);
            }
            // Only state 1 gets the gray, time-hidden look; every other value, including 0, shows
            // the time text with the normal material.
            if (state == 1)
            {
                _getTimeObj.SetActive(false);
                _iconImage.material = DefaultGray;
            }
            else
            {
                _getTimeObj.SetActive(true);
                _iconImage.material = null;
            }
        }

        void Close_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
