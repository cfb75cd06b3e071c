/*
 * Loads one travel note into its view model. OpenTravelNoteEvent supplies the note id and
 * InitializeTravelNoteGui supplies the view model, and both call GetTravelNote. That method
 * returns early until both exist, so whichever arrives second triggers the fetch, and every later
 * event fetches again.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    public class TravelNoteGuiController : TravelNoteGuiControllerBase
    {
        private TravelNoteGuiViewModel _travelNoteGuiViewModel;
        private int _noteId;


        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<OpenTravelNoteEvent>().Subscribe(SetNote);
        }

        public override void InitializeTravelNoteGui(TravelNoteGuiViewModel viewModel)
        {
            base.InitializeTravelNoteGui(viewModel);
            _travelNoteGuiViewModel = viewModel;

            GetTravelNote();
        }

        private void SetNote(OpenTravelNoteEvent evt)
        {
            _noteId = evt.NoteId;
            GetTravelNote();
        }

        private async void GetTravelNote()
        {
            // A zero id means no event has set a note yet; the view model may also still be unset.
            if (_travelNoteGuiViewModel == null || _noteId == 0)
                return;

            var noteDto = await ScenicAreaService.GetTravelNoteById(_noteId);

            if (noteDto == null)
                return;

            _travelNoteGuiViewModel.NoteName = noteDto.NoteName;
            _travelNoteGuiViewModel.PersonalPay = noteDto.PersonalPay;
            // The view model's PlayTime is filled from the DTO's WholeDay field.
            _travelNoteGuiViewModel.PlayTime = noteDto.WholeDay;
            _travelNoteGuiViewModel.Partner = noteDto.Partner;
            _travelNoteGuiViewModel.StartTime = noteDto.StartTime;
        }
    }
}
