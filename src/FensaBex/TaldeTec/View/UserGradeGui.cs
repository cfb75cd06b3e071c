/*
 * Shows a grade screen that reloads its grade summary and its records view on every Open, and asks
 * GuiManager to close it on Back.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    using FensaBex.Common;
    using global::TaldeTec;

    public class UserGradeGui : BaseGui
    {
        public UserGradeView UserGradeView;
        public GradeRecordsView GradeRecordsView;


        public UserGradeGui() { }

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        public override void Open()
        {
            base.Open();

            // Runs after base.Open, so the data reloads on each opening, not only the first.
            RefreshData();
        }
        private void RefreshData(){

            GradeRecordsView.Refresh();
            UserGradeView.RefreshData();
        }
        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
