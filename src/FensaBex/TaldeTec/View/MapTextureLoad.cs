/*
 * Builds a tiled map image and shows only the tiles near the view. SetData sizes the map and the
 * tile grid from a MapDto. LoadTexture asks ResourceService for sprites, either as one pack or as
 * numbered packs fetched one after another, and every sprite ends up in SetTexture. SetTexture
 * clones one Image per grid cell and records each cell's centre rectangle in images.
 * RefleshTexture then switches each cell on or off by testing its scaled rectangle against a view
 * rectangle, and UnLoadAsset releases the packs, empties the lists and destroys the cloned cells.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;

namespace FensaBex.TaldeTec.View
{
    public class MapTextureLoad : uFrameComponent
    {
        public  string resName;
        public  string objName;

        /// <summary>
        /// Map size in pixels. SetData overwrites it and also applies it as the RectTransform size,
        /// so the cell grid and its centring both follow it.
        /// </summary>
        public Vector2 textureVt = new Vector2(750, 1334);
        public float width = 150;
        public float height = 200;
        /// <summary>
        /// Extra margin added to the view rectangle in isRectOverlap, as a fraction of its size:
        /// 0.2 widens it by 10% on each side.
        /// </summary>
        public float sensitivity = 0.2f;

        public bool IsMutipack;
        public int MutipackNum;

        public  GameObject _parentObj;
        public  GameObject _imageItem;

        List<TextureLoadItem> images = new List<TextureLoadItem>();
        List<Sprite> textures = new List<Sprite>();

        protected Sprite[] setTexture;

        /// <summary>
        /// Index of the most recently requested pack in multi-pack mode. It ends one above
        /// MutipackNum once every pack has arrived.
        /// </summary>
        private int packCompleteNum;

        /// <summary>
        /// Set as soon as a load is requested, not when the sprites arrive. UnLoadAsset does
        /// nothing until it is set.
        /// </summary>
        private bool textureLoaded;

        public void SetData(MapDto mapDto)
        {
            width = mapDto.IntervalWidth;
            height = mapDto.InvervalHeight;
            textureVt = new Vector2(mapDto.PixelWidth, mapDto.PixelHeight);
            transform.GetComponent<RectTransform>().sizeDelta = textureVt;
            IsMutipack = mapDto.IsMutipack;
            MutipackNum = mapDto.MutipackNum;
        }

        public virtual void LoadTexture()
        {
            images = new List<TextureLoadItem>();
            if (IsMutipack == false)
            {
                ResourceService.Instance.LoadSpritesAsync(resName, SetTexture);
            }
            else
            {
                // Packs are named resName-1, resName-2 and so on. Only the first is requested
                // here, and SetMutiTexture chains the rest.
                packCompleteNum = 1;
                textures.Clear();
                ResourceService.Instance.LoadSpritesAsync(resName + "-" + packCompleteNum, SetMutiTexture);
            }
            textureLoaded = true;
        }



        public void UnLoadAsset()
        {
            if (!textureLoaded)
                return;

            if (IsMutipack == false)
                ResourceService.Instance.UnLoadAssets(resName);
            else
            {
                // Releases resName-1 through resName-packCompleteNum, which covers every pack
                // requested so far, even if loading stopped part way.
                for (int i = 0; i < packCompleteNum; i++)
                    ResourceService.Instance.UnLoadAssets(resName + "-" + (i + 1));
                packCompleteNum = 0;
            }
            
            for (int i = images.Count; i > 0; i--)
            {
                images[i-1] = null;
            }
            images.Clear();
            for (int i = textures.Count; i > 0; i--)
            {
                textures[i - 1] = null;
            }
            textures.Clear();
            // Counts down so that destroying a child does not shift the indices still to be
            // visited.
            for (int i = _parentObj.transform.childCount; i > 0; i--)
            {
                UnityEngine.GameObject.DestroyImmediate(_parentObj.transform.GetChild(i - 1).gameObject);
            }
            Resources.UnloadUnusedAssets();
        }


        /// <summary>
        /// Callback for each pack: appends its sprites, advances the counter, and then either
        /// requests the next pack or, once the counter passes MutipackNum, hands every collected
        /// sprite to SetTexture in one array. With MutipackNum 3, packs -1, -2 and -3 load in turn,
        /// and SetTexture runs after the third with the counter at 4.
        /// </summary>
        private void SetMutiTexture(Sprite[] setTexture)
        {
            List<Sprite> list = new List<Sprite>(setTexture);
            textures.AddRange(list);
            packCompleteNum++;
            if(packCompleteNum > MutipackNum)
            {
                setTexture = textures.ToArray();
                SetTexture(setTexture);
            }
            else
            {
                ResourceService.Instance.LoadSpritesAsync(resName + "-" + packCompleteNum, SetMutiTexture);
            }
        }

        //加载贴图
        public void SetTexture(Sprite[] setTexture)
        {
            if (setTexture == null)
                return;
            // Counts are rounded up so a partial cell covers the edge. With the defaults 750x1334
            // and 150x200 this gives 5 columns, 7 rows and 35 cells.
            var width = (int) Mathf.Ceil(textureVt.x/this.width); //x坐标图片数量
            var height = (int) Mathf.Ceil(textureVt.y/this.height); //高度图片数量
            var total = width*height;
            for (int i = 0; i < total; i++)
            {
                var spriteName = GetName(i);
                var ima = NewGameObject(spriteName);
                // Cell i sits in column i % width and row i / width. The position is the cell
                // centre measured from the map's top-left corner, shifted so the map centre is the
                // origin. For i = 6 with the defaults: column 1, row 1, x = 225 - 375 = -150, y =
                // -300 + 667 = 367.
                ima.transform.localPosition = new Vector3(Mathf.Round(((i%width)*this.width)+(this.width/2f)),
                    Mathf.Round(((i/width)*-this.height)-(this.height/2f)), 0) +
                                              new Vector3(Mathf.Round(-textureVt.x/2f),
                                                  Mathf.Round(textureVt.y/2f), 0);
                ima.name = spriteName.ToString();
                Sprite sprite = null;
                // Sprites are matched by the padded cell name. A cell with no matching sprite
                // keeps a null sprite.
                for (int j = 0; j < setTexture.Length; j++)
                {
                    if (setTexture[j].name == spriteName)
                    {
                        sprite = setTexture[j];
                        break;
                    }
                }
                // The stored rect holds the cell centre, not its corner, because isRectOverlap
                // treats x and y as the centre.
                var item = new TextureLoadItem(sprite, ima.GetComponent<Image>(), true)
                {
                    rect =
                        new Rect(ima.transform.localPosition.x, ima.transform.localPosition.y, this.width,
                            this.height)
                };
                images.Add(item);
            }
        }
        /// <summary>
        /// Left-pads the index with zeros to at least three digits: 7 gives 007, and 1234 stays
        /// 1234.
        /// </summary>
        string GetName(int i)
        {
            var name = i.ToString();
            while (3 - name.Length > 0)
            {
                name = "0" + name;
            }
            return name;
        }

        /// <summary>
        /// 根据屏幕矩形刷新纹理索引
        /// </summary>
        public void RefleshTexture(float scale, Rect rect)
        {
            // Every cell is tested on each call, with no early exit.
            foreach (TextureLoadItem item in images)
            {
                item.isDisplay = isRectOverlap(scale, item.rect, rect);
                item.SetDisplay();
            }
        }

        private float r1left;
        private float r1right;
        private float r1bottom;
        private float r1top;

        private float r2left;
        private float r2right;
        private float r2bottom;
        private float r2top;
        /// <summary>
        /// Scales the cell rectangle, centre and size alike, by scale about the origin, and
        /// enlarges the view rectangle about its own centre by 1 + sensitivity. Edges that only
        /// touch still count as overlapping because the comparisons are strict. With sensitivity
        /// 0.2, a view 100 wide centred at 0 spans -60 to 60.
        /// </summary>
        protected bool isRectOverlap(float scale, Rect rc1, Rect rc2)
        {
            r1left = rc1.x * scale - rc1.width * scale / 2;
            r1right = rc1.x * scale + rc1.width * scale / 2;
            r1bottom = rc1.y * scale - rc1.height * scale / 2;
            r1top = rc1.y * scale + rc1.height * scale / 2;

            r2left = rc2.x - rc2.width * (1 + sensitivity) / 2;
            r2right = rc2.x + rc2.width * (1 + sensitivity) / 2;
            r2bottom = rc2.y - rc2.height * (1 + sensitivity) / 2;
            r2top = rc2.y + rc2.height * (1 + sensitivity) / 2;

            return !(r1right < r2left || r1bottom > r2top || r2right < r1left || r2bottom > r1top);
        }

        /// <summary>
        /// Same separating test on edges given directly, with no scaling or margin.
        /// </summary>
        protected bool isRectOverlap(float r1left, float r1right, float r1bottom, float r1top, float r2left, float r2right, float r2bottom, float r2top)
        {
            return !(r1right < r2left || r1bottom > r2top || r2right < r1left || r2bottom > r1top);
        }

        protected GameObject NewGameObject(string icon)
        {
            // Returns null when no template is set.
            if (_imageItem == null) return null;
            var obj = UnityEngine.Object.Instantiate(_imageItem);
            if (obj == null) return null;
            obj.transform.SetParent(_parentObj.transform, false);
            // Each clone is one unit larger than the cell in both directions, so neighbouring
            // cells overlap slightly.
            obj.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width+1);
            obj.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height+1);
            obj.gameObject.SetActive(true);
            return obj;
        }
    }
}
