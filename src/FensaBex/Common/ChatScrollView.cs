/*
 * Shows a vertical chat list of any length using a small fixed pool of item objects, which are
 * repositioned and relabeled as the view scrolls. Init or Add records each item's height, either
 * given or measured from text through checkItem. The content height is then recomputed, every
 * item's center Y is laid out from the top, and the content is moved to its far end. Pool slots
 * are bound to the last items, or to the first ones when everything fits. Later scroll events move
 * pool objects from one end of showList to the other, reading each object's index back from its
 * name. InitItemCallBack fills in each bound object, and Add is ignored until Init has run once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace FensaBex.Common
{
    public class ChatScrollView : MonoBehaviour
        {
            public ScrollRect scrollRect;
            /// <summary>
            /// Template that the pool is cloned from; it is hidden on first init so that only the
            /// clones show.
            /// </summary>
            public RectTransform itemModel;
            /// <summary>
            /// Smallest expected item height; a smaller value gives a larger pool in
            /// CreateItemList.
            /// </summary>
            public float minItemHeight = 120;
            /// <summary>
            /// Receives each pool object and the item index it was just bound to, after its name,
            /// position and height are set.
            /// </summary>
            public Delegates.NotifierGoInt InitItemCallBack;
            /// <summary>
            /// Measuring helper whose first child must carry a Text; that Text's preferred height
            /// sizes string items.
            /// </summary>
            public RectTransform checkItem;

            /// <summary>
            /// Viewport height, read from the ScrollRect's sizeDelta.y on first init; the content
            /// is never made shorter than this.
            /// </summary>
            private float rectHeight;

            private float moveTweenTime = 0.6f;
            /// <summary>
            /// Sum of all item heights, without spacing or offsets.
            /// </summary>
            private int maxItemHeight;

            /// <summary>
            /// Current content height, kept equal to the content's sizeDelta.y by
            /// UpdateContentSize.
            /// </summary>
            private float contentHeight;

            /// <summary>
            /// False while the content is moving to its end; scroll events are ignored until it is
            /// true again.
            /// </summary>
            private bool contentMoveFinish = true;

            /// <summary>
            /// False while the refresh methods rebind pool slots.
            /// </summary>
            private bool itemMoveFinish = true;

            /// <summary>
            /// 首项偏移量
            /// </summary>
            public Vector2 startOffSet = new Vector2(10, 10);
            /// <summary>
            /// 每项间隔
            /// </summary>
            public float itemSpace = 10;

            /// <summary>
            /// Per item index, x holds the item's center Y in the content and y its height. Keys
            /// run 0..Count-1 with no gaps, because SetDicPosY and UpdateScroll look items up by
            /// position.
            /// </summary>
            private Dictionary<int, Vector2> dicItemYH;

            /// <summary>
            /// The pool, ordered so that list position follows item index, top item first.
            /// </summary>
            private List<RectTransform> showList;

            /// <summary>
            /// Set once InitLocal has run; Add does nothing before that.
            /// </summary>
            private bool isInitLocal = false;

            void InitLocal()
            {
                // Removing before adding keeps the listener from being registered twice.
                scrollRect.onValueChanged.RemoveListener(OnValueChanged);
                scrollRect.onValueChanged.AddListener(OnValueChanged);
                if(dicItemYH == null)
                {
                    dicItemYH = new Dictionary<int, Vector2>();
                }
                rectHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;
                if(itemModel.gameObject.activeSelf)
                {
                    itemModel.gameObject.SetActive(false);
                }
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x,rectHeight);
                contentHeight = rectHeight;
                showList = new List<RectTransform>();
                // The pool size comes from the viewport height just read, so that height must be
                // final before the first Init.
                CreateItemList();
                isInitLocal = true;
            }

            /// <summary>
            /// Measures every string with CheckItemHeigh and passes the heights on; null clears the
            /// list, as Init() with no heights does.
            /// </summary>
            public void Init(List<string> strs)
            {
                if(strs != null)
                {
                    List<int> heights = new List<int>();
                    foreach (var item in strs)
                    {
                        heights.Add(CheckItemHeigh(item));
                    }
                    Init(heights);
                }
                else
                {
                    Init();
                }
            }

            /// <summary>
            /// Replaces the whole list. Null or an empty list leaves no items, a viewport-sized
            /// content and every pool object hidden.
            /// </summary>
            public void Init(List<int> heights = null)
            {
                if (!isInitLocal)
                {
                    InitLocal();
                }
                maxItemHeight = 0;
                dicItemYH.Clear();
                bool isOver = false;
                if (heights != null)
                {
                    int c = 0;
                    int n = heights.Count;
                    for (; c < heights.Count; c++)
                    {
                        dicItemYH.Add(c, new Vector2(0, heights[c]));
                        maxItemHeight += heights[c];
                    }
                }
                // Sizing comes first because SetDicPosY places item 0 from contentHeight.
                isOver = UpdateContentSize();
                SetDicPosY();
                // Jumps without a tween, so contentMoveFinish is true again at once.
                UpdateContentPosition(false);
                // When the list is taller than the viewport, the view sits at its end, so the pool
                // is bound to the last items; otherwise it is bound from the first.
                if (isOver)
                {
                    RefleshContentItemOver();
                }
                else
                {
                    RefleshContentItemNoOver();
                }
            }
            /// <summary>
            /// 自动根据文本添加信息
            /// </summary>
            /// <param name="str"></param>
            public void Add(string str)
            {
                int height = CheckItemHeigh(str);
                Add(height);
            }
            /// <summary>
            /// 根据给定高度添加一个
            /// </summary>
            /// <param name="height"></param>
            public void Add(int height)
            {
                // Ignored before the first Init, since neither the dictionary nor the pool exists
                // yet.
                if (!isInitLocal)
                {
                    return;
                }
                maxItemHeight += height;
                // The new item takes key Count, which keeps the keys contiguous.
                dicItemYH.Add(dicItemYH.Count, new Vector2(0, height));
                bool isOver = UpdateContentSize();
                // Every position is recomputed, not just the new one, because the content grew and
                // item 0 is placed relative to the content height.
                SetDicPosY();
                // Tweened, so recycling on scroll pauses until the tween and a short wait end.
                UpdateContentPosition(true);
                if (isOver)
                {
                    RefleshContentItemOver();
                }
                else
                {
                    RefleshContentItemNoOver();
                }
            }

            /// <summary>
            /// 改变大小停止之后
            /// </summary>
            /// <param name="v"></param>
            private void OnValueChanged(Vector2 v)
            {
                // Skips while a move or relayout is in progress.
                if (!contentMoveFinish || !itemMoveFinish)
                {
                    return;
                }
                // At either end of the scroll range, recycles toward that end whatever the move size.
                if (v.y >= 1 || v.y <= 0)
                {
                    if (maxMove > 0)
                    {
                        UpdateScroll(v.y >= 1);
                    }
                }
                else if (Mathf.Abs(v.y - oldVerctor) * maxMove > 2)
                {
                    // Reached when the normalized value moved by more than 2 content units. With
                    // maxMove 1000, a change of 0.003 gives 3 and recycles, while 0.001 gives 1
                    // and does not. A rising value means the view moved toward the top.
                    UpdateScroll(v.y > oldVerctor);
                }
                // Stored on every handled event, including those under the threshold, so the next
                // comparison uses the latest value.
                oldVerctor = v.y;
            }


        /// <summary>
        /// Normalized vertical position from the last handled scroll event.
        /// </summary>
        float oldVerctor;
        /// <summary>
        /// Scroll range in content units: content height minus viewport height, or 0 when the
        /// content fits.
        /// </summary>
        float maxMove;
        float curValue;

        float lineValue;

        RectTransform curItem;
        RectTransform nextItem;
        /// <summary>
        /// 判断是否主动滚动 物品交换
        /// </summary>
        /// <param name="moveDown">是否为向下滑动</param>
        private void UpdateScroll(bool moveDown)
            {
                // Toward the top, curValue is the viewport's top edge and lineValue is the top
                // edge of the first pool object, both in item coordinates. For example, content
                // 2000 at anchored Y 1500 gives curValue 1000 - 1500 = -500. While the viewport
                // top reaches that edge, the last pool object moves to the front and is bound to
                // the item above.
                if (moveDown)
                {
                    curValue = (contentHeight * 0.5f - scrollRect.content.anchoredPosition.y);
                    curItem = showList[0];
                    lineValue = curItem.anchoredPosition.y + curItem.sizeDelta.y * 0.5f;
                    while (curValue >= lineValue)
                    {
                        int index = -1;
                        // Reads back the index that UpdateItem put in the name. A hidden slot is
                        // named "hide", so the parse fails and recycling stops.
                        if(!int.TryParse(curItem.name,out index))
                        {
                            return;
                        }
                        index--;
                        // Stops at item 0, since nothing lies above it.
                        if(index < 0)
                        {
                            return;
                        }
                        int buttomIndex = showList.Count - 1;
                        nextItem = showList[buttomIndex];
                        showList.RemoveAt(buttomIndex);
                        showList.Insert(0, nextItem);
                        // Binding moves nextItem to its item's stored position, so lineValue is
                        // recomputed from it for the next loop check.
                        UpdateItem(nextItem,index);
                        curItem = showList[0];
                        lineValue = curItem.anchoredPosition.y + curItem.sizeDelta.y * 0.5f;
                    }
                }
                else
                {
                    // Toward the bottom, curValue is the viewport's bottom edge (its top edge
                    // minus rectHeight) and lineValue is the bottom edge of the last pool object.
                    // While the viewport reaches below it, the first pool object moves to the end
                    // and takes the next index.
                    curValue = (contentHeight * 0.5f - scrollRect.content.anchoredPosition.y - rectHeight);
                    curItem = showList[showList.Count - 1];
                    lineValue = curItem.anchoredPosition.y - curItem.sizeDelta.y * 0.5f;
                    while (curValue <= lineValue)
                    {
                        int index = -1;
                        if (!int.TryParse(curItem.name, out index))
                        {
                            return;
                        }
                        index++;
                        // Stops after the last item.
                        if (index > dicItemYH.Count -1)
                        {
                            return;
                        }
                        int topIndex = 0;
                        nextItem = showList[topIndex];
                        showList.RemoveAt(topIndex);
                        showList.Add(nextItem);
                        UpdateItem(nextItem, index);
                        curItem = showList[showList.Count - 1];
                        lineValue = curItem.anchoredPosition.y - curItem.sizeDelta.y * 0.5f;
                    }
                }
            }

            /// <summary>
            /// Binds a pool object to an item, and index must be a key of dicItemYH. The name
            /// carries the index for UpdateScroll, and X comes from startOffSet.x.
            /// </summary>
            private void UpdateItem(RectTransform item,int index)
            {
                if(!item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(true);
                }
                
                item.name = index.ToString();
                item.anchoredPosition = new Vector2(startOffSet.x, dicItemYH[index].x);
                item.sizeDelta = new Vector3(item.sizeDelta.x, dicItemYH[index].y);
                if(InitItemCallBack != null)
                {
                    InitItemCallBack(item.gameObject,index);
                }
            }

            /// <summary>
            /// 根据列表改变高度
            /// </summary>
            private bool UpdateContentSize()
            {
                // The extra 50 pads the total. For example, heights 100 and 60 with itemSpace 10
                // give 160 + 20 + 50 = 230; in a 1000 viewport the content stays 1000 and the
                // method returns false.
                float allHeight = maxItemHeight + dicItemYH.Count * itemSpace + 50;
                if (allHeight < rectHeight)
                {
                    scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, rectHeight);
                    contentHeight = rectHeight;
                    maxMove = 0;
                    return false;
                }
                else
                {
                    scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, allHeight);
                    contentHeight = allHeight;
                    // OnValueChanged multiplies normalized changes by this range; 1500 content in
                    // a 1000 viewport gives 500.
                    maxMove = contentHeight - rectHeight;
                    return true;
                }
            }
            /// <summary>
            /// 根据大小重置位置
            /// </summary>
            private void UpdateContentPosition(bool istween)
            {
                contentMoveFinish = false;
                if (istween)
                {
                    // The target is contentHeight - rectHeight, which equals maxMove in both size
                    // cases.
                    Tween tween = scrollRect.content.DOLocalMoveY(contentHeight - rectHeight, moveTweenTime);
                    tween.onComplete = () => {
                        // Cancelling first keeps a single pending wait, so the flag is reset 0.05
                        // s after the latest tween completes.
                        if (IsInvoking("ContentMoveWait"))
                        {
                            CancelInvoke("ContentMoveWait");
                        }
                        Invoke("ContentMoveWait", 0.05f);
                    };
                }
                else
                {
                    SetLocalPosY(scrollRect.content, contentHeight - rectHeight);
                    contentMoveFinish = true;
                }
            }

            public void SetLocalPosY(Transform trans, float y)
            {
                Vector3 pos = trans.localPosition;
                pos.y = y;
                trans.localPosition = pos;
            }

            public void SetWidth(Image image, float v)
            {
                image.rectTransform.sizeDelta = new Vector2(v, image.rectTransform.sizeDelta.y);
            }

            private void ContentMoveWait()
            {
                contentMoveFinish = true;
            }


            /// <summary>
            /// 设置每个项目的起始位置
            /// </summary>
            private void SetDicPosY()
            {
                // Must run in ascending order, because each position is built from the previous
                // item's position, which this loop has just written.
                for (int i = 0, l = dicItemYH.Count; i < l; i++)
                {
                    Vector2 vec = dicItemYH[i];
                    vec.x = GetItemPosY(i, vec.y);
                    dicItemYH[i] = vec;
                }
            }

            /// <summary>
            /// 获取每个项目的x起始位置
            /// </summary>
            /// <param name="index"></param>
            /// <param name="height"></param>
            /// <returns></returns>
            private float GetItemPosY(int index, float height)
            {
                // Positions are centers measured from the content's middle. With content 1000, a
                // first height of 100 and startOffSet.y 10, item 0 sits at (1000 - 100) / 2 - 10 =
                // 440, so its top edge is 490. With a next height of 60 and itemSpace 10, item 1
                // sits at 440 - 80 - 10 = 350, so its top edge at 380 is 10 below item 0's bottom
                // at 390.
                float posy;
                if (index == 0)
                {
                    posy = (contentHeight - height) * 0.5f - startOffSet.y;
                }
                else
                {
                    posy = dicItemYH[index - 1].x - (dicItemYH[index - 1].y + height) * 0.5f - itemSpace;
                }
                return posy;
            }

            private int CheckItemHeigh(string str)
            {
                // Puts the text on the measuring object, takes its preferred height plus 20 and
                // truncates to int; 57.6 gives 77.
                Text text = checkItem.GetChild(0).GetComponent<Text>();
                text.text = str;
                return (int)text.preferredHeight + 20;
            }

            /// <summary>
            /// 没有超出时 建立设置列表未超出页面情况
            /// 逆向排序
            /// 
            /// </summary>
            private void RefleshContentItemNoOver()
            {
                // Binds slot i to item i from the top. Slots past the last item are hidden and
                // named "hide" so UpdateScroll cannot parse an index from them.
                itemMoveFinish = false;
                int index = 0;
                int maxItemLength = dicItemYH.Count - 1;
                for (int i = 0, l = showList.Count; i < l; i++)
                {
                    if (index <= maxItemLength)
                    {
                        //做了容错处理 防止个数不够时crash
                        UpdateItem(showList[i], index);
                    }
                    else
                    {
                        showList[i].name = "hide";
                        showList[i].gameObject.SetActive(false);
                    }
                    index++;
                }
                itemMoveFinish = true;
            }
            /// <summary>
            /// 超出屏幕后
            /// 现将最后一项放顶上
            /// 然后倒着放
            /// 
            /// 显示列表里的前几个 页面的上方
            /// 显示列表里的后几个 页面的下方
            /// </summary>
            private void RefleshContentItemOver()
            {
                // Binds from the end, so the last slot gets the last item; 14 slots and 20 items
                // give slots 0..13 items 6..19. With fewer items than slots, the leading slots are
                // hidden.
                itemMoveFinish = false;
                int maxItemLength = dicItemYH.Count - 1;
                int index = maxItemLength;
                int len = showList.Count;
                for (int i = len - 1; i >= 0; i--)
                {
                    if (index >= 0)
                    {
                        //做了容错处理 防止个数不够时crash
                        UpdateItem(showList[i], index);
                    }
                    else
                    {
                        showList[i].name = "hide";
                        showList[i].gameObject.SetActive(false);
                    }
                    index--;
                }
                itemMoveFinish = true;
            }


            /// <summary>
            /// 初始化List,创建一定数量item，重复使用
            /// 这里是创建最小数量+1
            /// 
            /// 防止类型改变 可能大小不够 备用1
            /// 
            /// 向上向下各留一个 留做逆序显示用
            /// 
            /// 显示列表.count = 14;
            /// index  = 5
            /// 
            /// 显示列表里的前几个 页面的上方
            /// index -> 4,3,2,1,0
            /// 显示列表里的后几个 页面的下方
            /// index -> 6,7,8,...
            /// </summary>
            private void CreateItemList()
            {
                // An already filled pool is kept, so the pool is built once per component.
                if (showList.Count > 0)
                {
                    Debug.Log("已初始化过了显示缓存");
                    return;
                }
                if (showList == null)
                {
                    showList = new List<RectTransform>();
                }

                // The pool holds (int)(rectHeight / minItemHeight) + 4 objects because the loop
                // includes i; a 1000 viewport with minItemHeight 120 gives 8 + 3 = 11, so 12
                // objects.
                int i = (int)(rectHeight / minItemHeight) + 3;
                for (int j = 0; j <= i; j++)
                {
                    GameObject g = GameObject.Instantiate(itemModel.gameObject);
                    // Parenting clones to the content puts their anchored positions in content
                    // space; they stay hidden until bound.
                    g.transform.SetParent(scrollRect.content);
                    g.transform.localScale = Vector2.one;
                    g.SetActive(false);
                    showList.Add(g.GetComponent<RectTransform>());
                }
            }

            /// <summary>
            /// Destroys the pool objects when the component is destroyed.
            /// </summary>
            private void CleanItemList()
            {
                if (showList != null)
                {
                    while (showList.Count > 0)
                    {
                        GameObject.Destroy(showList[0].gameObject);
                        showList.RemoveAt(0);
                    }
                    showList.Clear();
                }
            }

            private void OnDestroy()
            {
                CleanItemList();
            }
        }
}
