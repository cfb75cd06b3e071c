/*
 * Lays out a vertical article of text and image blocks described by a named JSON file. Load
 * fetches the file, keeps its Content list per name, and asks Items to fill one entry per note
 * with Draw as the callback. Draw fills in text or downloads an image, and counts each note once
 * it is finished. When every note is counted, FirstInitListRect stacks the entries top to bottom,
 * stores each size and position plus the total size, and passes that size to ResetCallback.
 * Loading the same name again reuses the stored layout through ResetListRect.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 图文排版
    /// </summary>
    public class ImageTextView : uFrameComponent
    {
        /// <summary>
        /// 列表最顶端的间距
        /// </summary>
        public float StartSpacing;

        /// <summary>
        /// 图文Item之间的间距
        /// </summary>
        public float ItemSpacing;

        /// <summary>
        /// 列表最底端的间距
        /// </summary>
        public float EndSpacing;

        /// <summary>
        /// 标题的间距
        /// </summary>
        public float TitleSpaceAdd;

        /// <summary>
        /// 列表
        /// </summary>
        public ItemList Items;

        /// <summary>
        /// UI布局重置回调
        /// </summary>
        public Action<Vector2> ResetCallback;

        /// <summary>
        /// 文本标识
        /// </summary>
        private const string TextLabel = "Text=";

        /// <summary>
        /// 图片标识
        /// </summary>
        private const string ImageLabel = "Image=";

        /// <summary>
        /// 标题后结束标识
        /// </summary>
        private const string TitleEndLabel = "</center>";

        /// <summary>
        /// 标题开头标识
        /// </summary>
        private const string TitleStartLabel = "<center>";

        /// <summary>
        /// 不换行的空格
        /// </summary>
        private const string NoBreakingSpace = "\u00A0";

        /// <summary>
        /// 项目内容
        /// </summary>
        private RectTransform _itemContent;

        /// <summary>
        /// 图文加载完毕
        /// </summary>
        private bool _loadEnd;

        /// <summary>
        /// 加载进度
        /// </summary>
        private int _loading;

        /// <summary>
        /// 当前图文数量
        /// </summary>
        private int _curNoteCount;

        /// <summary>
        /// 图文对象池
        /// </summary>
        private readonly List<ImageTextItem> _items = new List<ImageTextItem>();

        /// <summary>
        /// 视图数据
        /// </summary>
        private readonly Dictionary<string, ViewData> _viewData = new Dictionary<string, ViewData>();

        private void Awake()
        {
        }

        /// <summary>
        /// 加载图文
        /// </summary>
        /// <param name="jsonName"></param>
        public async void Load(string jsonName)
        {
            // Null or empty names are rejected with a warning before anything is reset.
            if (string.IsNullOrEmpty(jsonName))
            {
                UnityEngine.Debug.LogWarning("ImageTextJosn is null");
                return;
            }

            // The content RectTransform is taken from Items on the first load and reused
            // afterwards.
            if (_itemContent == null)
            {
                _itemContent = Items.GetComponent<RectTransform>();
            }
            _itemContent.anchoredPosition = Vector2.zero;
            //判断缓存
            if (!_viewData.ContainsKey(jsonName))
            {
                // Only names not yet cached are fetched. The method returns to its caller at this
                // await and carries on when the text arrives.
                var jsonStr = await AssetCacheService.Instance.LoadTextAssetFromServer(jsonName);
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    var content = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(jsonStr);
                    if (content != null)
                    {
                        // The JSON must be an object whose Content key holds an array of strings;
                        // each string is one note beginning with Text= or Image=.
                        var notes = content["Content"];
                        // The cache entry is added before layout, with an empty ItemDatas list
                        // that FirstInitListRect fills later.
                        _viewData.Add(jsonName, new ViewData
                        {
                            Notes = notes,
                            ItemDatas = new List<ImageTextItemData>()
                        });
                        Items.Reset();
                        _items.Clear();

                        // The counter restarts at zero for this set, and Draw raises it once per
                        // finished note until it equals _curNoteCount.
                        _loading = 0;
                        _curNoteCount = notes.Count;
                        for (var i = 0; i < _curNoteCount; i++)
                        {
                            Items.Refresh(i, notes[i], Draw, false);
                        }
                        // Layout waits in a coroutine because image notes finish asynchronously.
                        StartCoroutine(FirstInitListRect(jsonName));
                    }
                }
                else
                {
                    UnityEngine.Debug.LogWarning("图文配置为空！！-> " + jsonName);
                }
            }
            else
            {
                _items.Clear();
                Items.Reset();
                var notes = _viewData[jsonName].Notes;
                _curNoteCount = notes.Count;
                // ItemDatas holds one entry per note only after a full layout pass, so a matching
                // count means the stored sizes and positions can be reused. Otherwise the layout
                // runs again from the freshly drawn items.
                var laidOut = _viewData[jsonName].ItemDatas.Count == _curNoteCount;
                // With a stored layout the counter starts full, since the coroutine that waits on
                // it is not used in that case.
                _loading = laidOut ? _curNoteCount : 0;
                _loadEnd = false;
                for (var i = 0; i < _curNoteCount; i++)
                {
                    Items.Refresh(i, notes[i], Draw, false);
                }
                if (laidOut)
                {
                    ResetListRect(jsonName);
                }
                else
                {
                    StartCoroutine(FirstInitListRect(jsonName));
                }
            }
        }

        /// <summary>
        /// 绘制UI
        /// </summary>
        /// <param name="str"></param>
        /// <param name="obj"></param>
        private async void Draw(string str, GameObject obj)
        {
            // The object must carry an ImageTextItem; the note's prefix decides whether it shows
            // text or an image.
            var item = obj.GetComponent<ImageTextItem>();
            if (str.StartsWith(TextLabel))
            {
                item.IsText = true;
                item.Text.gameObject.SetActive(true);
                item.Image.gameObject.SetActive(false);
                var text = str.Substring(TextLabel.Length);
                if (!String.IsNullOrEmpty(text))
                {
                    item.Text.text = text;
                    // A note counts as a title when it contains both center tags. The tags are
                    // removed and the text is centred, and FirstInitListRect later adds
                    // TitleSpaceAdd above it.
                    if (item.Text.text.Contains(TitleStartLabel) && item.Text.text.Contains(TitleEndLabel))
                    {
                        item.IsTitle = true;
                        item.Text.text = item.Text.text.Replace(TitleStartLabel, string.Empty);
                        item.Text.text = item.Text.text.Replace(TitleEndLabel, string.Empty);
                        item.Text.alignment = TextAnchor.UpperCenter;
                    }
                    else
                    {
                        item.IsTitle = false;
                        item.Text.alignment = TextAnchor.UpperLeft;
                    }

                    // The two literal characters backslash and n become a real line break.
                    item.Text.text = item.Text.text.Replace("\\n", "\n");
                    // Ordinary spaces become non-breaking spaces, so Text does not break lines at
                    // them.
                    item.Text.text = item.Text.text.Replace(" ", NoBreakingSpace);
                }

                // Text notes count as finished straight away, even when their text is empty.
                _loading++;
                _items.Add(item);
            }
            else if (str.StartsWith(ImageLabel))
            {
                item.IsText = false;
                item.Text.gameObject.SetActive(false);
                item.Image.gameObject.SetActive(true);
                // The item is listed before the download, so _items keeps the order in which Draw
                // was called, not the order in which downloads finish.
                _items.Add(item);
                // TextLabel.Length + 1 equals the length of Image= (6), so for Image=pic.png the
                // url is pic.png.
                var url = str.Substring(TextLabel.Length + 1);
                var image = item.Image;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(url);
                UnityUtils.ChangeImageSprite(image, texture);
                item.Image.SetNativeSize();
                // An image note counts as finished only after its texture is applied and the image
                // is resized to it.
                _loading++;
            }
            else
            {
                // A note with neither prefix is logged and never counted, so _loading cannot reach
                // _curNoteCount for this set and the layout coroutine keeps waiting.
                UnityEngine.Debug.LogError("图文配置开头标识错误！！-> " + str);
            }

            // Recomputed after every note, so it becomes true on the call that finishes the last
            // one.
            _loadEnd = _loading == _curNoteCount;
        }

        /// <summary>
        /// 首次初始化List及视图数据
        /// </summary>
        /// <param name="jsonName"></param>
        /// <returns></returns>
        private System.Collections.IEnumerator FirstInitListRect(string jsonName)
        {
            while (!_loadEnd)
            {
                // Polls once per frame until Draw reports that every note is finished.
                yield return 0;
            }

            // Cleared first so that a repeated layout for the same name does not append a second
            // set of entries.
            _viewData[jsonName].ItemDatas.Clear();
            var curItemPos = 0f;
            curItemPos += StartSpacing;
            for (var i = 0; i < _items.Count; ++i)
            {
                var item = _items[i];
                var rectSize = item.SelfRectTransform.sizeDelta;
                // Each item takes its height from ItemHeight; the width in sizeDelta is left
                // unchanged.
                rectSize.y = item.ItemHeight;
                item.SelfRectTransform.sizeDelta = rectSize;
                var addTitleSpace = item.IsTitle ? TitleSpaceAdd : 0f;
                // Items stack downward and x is set to 0. For example, with StartSpacing 20,
                // ItemSpacing 10 and TitleSpaceAdd 5, a title 40 high sits at y -25, the next text
                // 100 high at y -75, and curItemPos ends at 185. The title space only widens the
                // gap above the title.
                item.SelfRectTransform.anchoredPosition = Vector2.down * (curItemPos + addTitleSpace);
                curItemPos += item.ItemHeight + ItemSpacing + addTitleSpace;
                _viewData[jsonName].ItemDatas.Add(new ImageTextItemData
                {
                    Size = rectSize,
                    Pos = item.SelfRectTransform.anchoredPosition
                });
                item.gameObject.SetActive(true);
            }

            var rectSize_ = _itemContent.sizeDelta;
            // The content height ends after the last ItemSpacing plus EndSpacing, which is 185 +
            // EndSpacing in the example above.
            rectSize_.y = curItemPos + EndSpacing;
            _itemContent.sizeDelta = rectSize_;
            _viewData[jsonName].ContentSize = rectSize_;

            if (ResetCallback != null)
            {
                ResetCallback(_viewData[jsonName].ContentSize);
            }
        }

        /// <summary>
        /// 重置List布局
        /// </summary>
        /// <param name="jsonName"></param>
        private void ResetListRect(string jsonName)
        {
            // Indexes pair _items with ItemDatas one to one, so the items must be in the same
            // order as at the first layout and no more numerous.
            var itemDatas = _viewData[jsonName].ItemDatas;
            for (var i = 0; i < _items.Count; ++i)
            {
                var item = _items[i];
                item.SelfRectTransform.sizeDelta = itemDatas[i].Size;
                item.SelfRectTransform.anchoredPosition = itemDatas[i].Pos;
                item.gameObject.SetActive(true);
            }

            // The content size comes from the cache instead of being summed again.
            _itemContent.sizeDelta = _viewData[jsonName].ContentSize;

            if (ResetCallback != null)
            {
                ResetCallback(_itemContent.sizeDelta);
            }
        }

        /// <summary>
        /// 图文UI的Item的数据
        /// </summary>
        private class ImageTextItemData
        {
            /// <summary>
            /// 大小
            /// </summary>
            public Vector2 Size;

            /// <summary>
            /// 位置
            /// </summary>
            public Vector2 Pos;
        }

        /// <summary>
        /// 视图数据
        /// </summary>
        private class ViewData
        {
            /// <summary>
            /// 图文内容
            /// </summary>
            public List<string> Notes;

            /// <summary>
            /// 内容大小
            /// </summary>
            public Vector2 ContentSize;

            /// <summary>
            /// 项目数据
            /// </summary>
            public List<ImageTextItemData> ItemDatas;
        }
    }
}
