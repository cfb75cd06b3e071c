/*
 * Reacts to events it subscribes to in Setup. Entering AR scan mode hides every loaded GUI except
 * the one carried by the event. Exiting shows them again, skipping that same one, and then opens
 * MainGui. Both mode handlers do nothing when no GuiManager instance exists.
 */
using Assets.Code.Common.SimpleClasses;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class GuiService : SystemService
    {
        public override void Setup()
        {
            base.Setup();

            this.OnEvent<EnterArScanMode>().Subscribe(OnEnterArScanMode);
            this.OnEvent<ExitArScanMode>().Subscribe(OnExitArScanMode);
            // The hints the controllers publish show as a toast.
            this.OnEvent<SimpleClasses.ShowHintCommand>().Subscribe(p => Toast.Instance.ShowMessage(p.Message));
        }

        private void OnEnterArScanMode(EnterArScanMode evt)
        {
            if (GuiManager.Instance == null)
            {
                return;
            }

            var guis = GuiManager.Instance.GetAllLoadedGui();
            foreach (var gui in guis)
            {
                // Comparing with the event's GUI leaves that one untouched, so it keeps whatever
                // visibility it had.
                if (gui.Equals(evt.BaseGui))
                {
                    continue;
                }
                gui.Hide();
            }
        }
        
        private void OnExitArScanMode(ExitArScanMode evt)
        {
            if (GuiManager.Instance == null)
            {
                return;
            }
            
            var guis = GuiManager.Instance.GetAllLoadedGui();
            foreach (var gui in guis)
            {
                if (gui.Equals(evt.BaseGui))
                {
                    continue;
                }
                gui.Show();
            }
            
            // MainGui is opened after the others are restored, whether or not it was already among
            // them.
            GuiManager.Instance.Open<MainGui>();
        }
        
        

    }
}
