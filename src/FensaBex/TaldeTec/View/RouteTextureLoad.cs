/*
 * Splits a route image into tiles. LoadTexture fetches the sprite set named by resName, creates
 * one child per grid cell offset to a fixed map position chosen by objName, and pairs each child
 * with its sprite. RefleshTexture then shows or clears each tile depending on whether its scaled
 * rectangle overlaps a given rectangle. TextureLoadItem holds each tile's sprite, Image and
 * rectangle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class RouteTextureLoad: MapTextureLoad
    {

        private List<TextureLoadItem> images = new List<TextureLoadItem>();

        /// <summary>
        /// One map offset per route; objName, parsed as an integer from 1 to 6, selects the entry,
        /// and any other value throws.
        /// </summary>
        private List<Vector3> RoutePosInMaps = new List<Vector3>()
        {
            new Vector3(72.2215f, -1277.765f,0),
            new Vector3(555.55f, -519.9948f,0),
            new Vector3(967.7681f, 14.4443f,0),
            new Vector3(1345.5421f, -552.2167f,0),
            new Vector3(441.1067f, -329.9967f,0),
            new Vector3(545.5501f, 414.4403f,0)
        };
        public async override void LoadTexture()
        {

            images.Clear();
            setTexture = await ResourceService.Instance.LoadSpritesAsync(resName);
            if (setTexture == null)
            {
                return;
            }
            // The grid size rounds up so partial tiles are covered: a 500 by 300 texture with 256
            // by 256 tiles gives 2 columns and 2 rows.
            var column = (int)Mathf.Ceil(textureVt.x / width);//横
            var row = (int)Mathf.Ceil(textureVt.y / height);
            for (int i = 0; i < column * row; i++)
            {
                var objname = string.Format("{0}_{1}", objName, i);

                GameObject go = NewGameObject(objname);
                // Tile i sits at column i % column and row i / column, centred in its cell, and
                // the grid's top-left corner is moved to the texture's top-left. In the example
                // above, tile 3 lands at (384, -384) + (-250, 150) = (134, -234) before the route
                // offset is added.
                go.transform.localPosition =
                    new Vector3(
                        Mathf.Round(i % column * width + width / 2f),
                        Mathf.Round(i / column * -height - height / 2f),
                        0)
                    + new Vector3(
                        Mathf.Round(-textureVt.x / 2),
                        Mathf.Round(textureVt.y / 2),
                        0)
                    + RoutePosInMaps[int.Parse(this.objName)-1];
                go.name = objname.ToString();
                Sprite sprite = null;
                // A linear search matches sprites by name, and a tile with no matching sprite
                // keeps a null sprite.
                for (int k = 0; k < setTexture.Length; k++)
                {
                    if (setTexture[k].name == objname)
                    {
                        sprite =setTexture[k];
                        break;
                    }
                }
                
                TextureLoadItem item = new TextureLoadItem(sprite, go.GetComponent<Image>());
                item.rect = new Rect(go.transform.localPosition.x, go.transform.localPosition.y, width, height);
                images.Add(item);

                item.SetDisplay();
            }

        }

        public void RefleshTexture(float scale, Rect rect)
        {
            Vector3 vt = this.transform.localScale;
            Rect subRect = Rect.zero;
            foreach (var item in images)
            {
                // Only the x scale factor is applied, to position and size alike.
                subRect.x = item.rect.x * vt.x;
                subRect.y = item.rect.y * vt.x;
                subRect.width = item.rect.width * vt.x;
                subRect.height = item.rect.height * vt.x;
                item.isDisplay = isRectOverlap(scale, subRect, rect);
                item.SetDisplay();
            }
        }
    }
}

public class TextureLoadItem
{
    public Sprite sprite;
    public Image image;
    public Rect rect;
    public bool isDisplay = true;
    public TextureLoadItem(Sprite sprite, Image image,bool isDisplay = true)
    {
        this.sprite = sprite;
        this.image = image;
        this.isDisplay = isDisplay;
        // The sprite is applied as soon as the item is constructed, even when isDisplay is false;
        // SetDisplay later clears it to null when the tile is hidden.
        this.SetIcon(this.image, this.sprite);
    }

    public void SetDisplay()
    {
        if (isDisplay)
        {
            SetIcon(image, sprite);
        }
        else
        {
            image.sprite = null;
        }
    }
    public void SetIcon(Image img,Sprite sprite)
    {
        image.sprite = sprite;
    }
}
