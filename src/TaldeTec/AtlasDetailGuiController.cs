/*
 * Shows one picture at a time from an atlas and lets swipes step through it with wraparound.
 * SetAtlasPlaceIdEvent supplies which atlas to show (a place's atlas or one looked up by atlas id)
 * and the starting picture, then reloads. GetAtlas fetches the units, loads each texture and place
 * into _mImages, and copies the current entry into the view model. NextPictureEvent moves the
 * index left or right and always answers with NextPictureOverEvent. _mImages and _currentIndex are
 * shared by loading and stepping, and each reload rebuilds both.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class AtlasDetailGuiController : AtlasDetailGuiControllerBase
    {
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public PlaceService PlaceService;

        [Inject]
        public ImageCacheService ImageCacheService;

        private int _placeId;

        /// <summary>
        /// Position, in the fetched unit list, of the picture to open on; it is matched against
        /// each unit's index while loading.
        /// </summary>
        private int _currentId;
        /// <summary>
        /// Chooses between GetPlaceAtlas, which uses the fetched place, and GetAtlasById, which
        /// uses _atlasId.
        /// </summary>
        private AtlasType _type;
        private int _atlasId;

        private int _currentIndex;

        /// <summary>
        /// Loaded pictures in server order; Left and Right index into it, so they need it to be
        /// non-empty.
        /// </summary>
        private List<PictureData> _mImages;
        
        private AtlasDetailGuiViewModel _atlasDetailGuiViewModel;
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<SetAtlasPlaceIdEvent>().Subscribe(SetPlaceId);
            this.OnEvent<NextPictureEvent>().Subscribe(Next);
        }

        /// <summary>
        /// Deferred System.Action InitializeAtlasDetailGui
        /// </summary>
        public override void InitializeAtlasDetailGui(AtlasDetailGuiViewModel viewModel)
        {
            base.InitializeAtlasDetailGui(viewModel);
           
            _atlasDetailGuiViewModel = viewModel;
            // Uses whatever ids SetPlaceId last stored; before any event they hold their default
            // values of zero.
            GetAtlas(viewModel);
        }

        public override async void GetAtlas(AtlasDetailGuiViewModel viewModel)
        {
            base.GetAtlas(viewModel);
            if (_atlasDetailGuiViewModel == null) return;
            // The list and index are reset before any await, so a swipe during loading sees only
            // the pictures added so far.
            _mImages = new List<PictureData>();
            _currentIndex = 0;

            // A place's atlas has one place; the pictures of an atlas each name their own.
            PlaceDto placeDto = await PlaceService.GetPlacesById(_placeId);
            if (placeDto == null && _type == AtlasType.Place) return;
            List<AtlasUnitDto> atlasUnitAllUnitDtoList = _type == AtlasType.Place ? await ScenicAreaService.GetPlaceAtlas(placeDto.Id) : await ScenicAreaService.GetAtlasById(_atlasId);
            if (atlasUnitAllUnitDtoList != null && atlasUnitAllUnitDtoList.Count > 0)
            {
                foreach (var t in atlasUnitAllUnitDtoList)
                {
                    // Each texture is awaited before the next unit, so _mImages keeps the order of
                    // the unit list that the index match relies on.
                    Texture2D picture =await ImageCacheService.LoadTexture2DFromServer(t.Picture);
                    PictureData pictureData=new PictureData();
                    pictureData.Texture = picture;
                    var place = placeDto ?? await PlaceService.GetPlacesById(t.PlaceId);
                    pictureData.PlaceName = place.Name;
                    pictureData.PlaceId = place.Id;
                    // For example, with CurrentId 2 and four units, the third picture becomes
                    // current; a CurrentId outside the list leaves the index at 0.
                    _mImages.Add(pictureData);
                    // The index is the tapped picture's (CurrentId); a place's atlas starts at the first.
                    if(atlasUnitAllUnitDtoList.IndexOf(t)==_currentId)
                        _currentIndex = atlasUnitAllUnitDtoList.IndexOf(t);
                }
            }
            else
            {
                // With no units the view is blanked, but PlaceId keeps its previous value.
                _atlasDetailGuiViewModel.Picture = null;
                _atlasDetailGuiViewModel.PlaceName = null;
            }

            // Only runs when at least one picture was loaded, so _currentIndex is within range
            // here.
            if (_mImages.Count != 0)
            {
                _atlasDetailGuiViewModel.Picture =_mImages[_currentIndex].Texture;
                _atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;
                _atlasDetailGuiViewModel.PlaceId = _mImages[_currentIndex].PlaceId;
            }
        }

        public override void Save(AtlasDetailGuiViewModel viewModel)
        {
            base.Save(viewModel);
        }

        /// <summary>
        /// Stores the target atlas and starting picture, then reloads into the view model kept from
        /// initialization.
        /// </summary>
        private void SetPlaceId(SetAtlasPlaceIdEvent evt)
        {
            _placeId = evt.PlaceId;
            _currentId = evt.CurrentId;
            _atlasId = evt.AtlasId;
            _type = evt.Type;
            Debug.Log(_currentId);
            GetAtlas(_atlasDetailGuiViewModel);
        }
        /// <summary>
        /// Steps back one picture, wrapping from the first to the last; e.g. with 3 pictures, index
        /// 0 becomes 2.
        /// </summary>
        private void Left()
        {
            if (_currentIndex - 1 >= 0)
            {
                Debug.Log("左");
                _currentIndex--;
            }
            else
            {
                _currentIndex = _mImages.Count - 1;
            }
           
            _atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;
            _atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;
            _atlasDetailGuiViewModel.PlaceId = _mImages[_currentIndex].PlaceId;
            
        }

        /// <summary>
        /// Steps forward one picture, wrapping from the last to the first; e.g. with 3 pictures,
        /// index 2 becomes 0.
        /// </summary>
        private void Right()
        {
            if (_currentIndex + 1 < _mImages.Count)
            {
                Debug.Log("右");
                _currentIndex++;
            }
            else
            {
                _currentIndex = 0;
            }
          
            _atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;
            _atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;
            _atlasDetailGuiViewModel.PlaceId = _mImages[_currentIndex].PlaceId;
            
        }

        /// <summary>
        /// Any direction other than Left is treated as Right.
        /// </summary>
        private void Next(NextPictureEvent evt)
        {
            if(_atlasDetailGuiViewModel==null) return;
            // With no pictures yet there is nothing to step to, but the swipe still ends.
            if (_mImages.Count > 0)
            {
                if (evt.Direction == Direction.Left)
                    Left();
                else
                    Right();
            }
            this.Publish(new NextPictureOverEvent());
        }
    }
}
