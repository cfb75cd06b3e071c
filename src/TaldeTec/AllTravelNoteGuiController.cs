/*
 * Loads travel notes from the scenic area service into the view model's TravelNoteLabelItems when
 * the view is initialized. InitializeAllTravelNoteGui stores the view model and then starts
 * GetScenicNarrate. GetScenicNarrate replaces the list with one item per note, awaiting each
 * picture in turn so that items appear in server order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class AllTravelNoteGuiController : AllTravelNoteGuiControllerBase
    {
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        private  AllTravelNoteGuiViewModel _allTravelNoteGuiViewModel;

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Deferred System.Action InitializeAllTravelNoteGui
        /// </summary>
        public override void InitializeAllTravelNoteGui(AllTravelNoteGuiViewModel viewModel)
        {
            base.InitializeAllTravelNoteGui(viewModel);
            _allTravelNoteGuiViewModel = viewModel;
            GetScenicNarrate();
        }

        private async void GetScenicNarrate()
        {
            if (_allTravelNoteGuiViewModel == null) return;
            List<TravelNoteDto> travelNoteDtoList =await ScenicAreaService.GetTravelNotes();
            // A null result leaves the current list untouched, while an empty list still clears
            // it.
            if (travelNoteDtoList == null) return;
            _allTravelNoteGuiViewModel.TravelNoteLabelItems.Clear();
            for (int i = 0; i < travelNoteDtoList.Count; i++)
            {
                TravelNoteLabelItemViewModel travelNote=new TravelNoteLabelItemViewModel(EventAggregator);
                travelNote.NoteName = travelNoteDtoList[i].NoteName;
                // PlayTime is the WholeDay value placed behind a fixed text prefix.
                travelNote.PlayTime = "全程"+travelNoteDtoList[i].WholeDay;
                travelNote.NotePicture =await ImageCacheService.LoadTexture2DFromServer(travelNoteDtoList[i].NotePicture);
                travelNote.NoteId = travelNoteDtoList[i].Id;
                _allTravelNoteGuiViewModel.TravelNoteLabelItems.Add(travelNote);
            }
        }
    }
}
