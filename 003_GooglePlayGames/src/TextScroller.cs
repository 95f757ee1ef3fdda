/*
 * Shows a long list of ITextScrollerContent lines in one TextWithEvents by laying out only a
 * window of them: bufferSize strings from startIndex, held as measured LineData whose heights sum
 * to bufferHeight. The text's anchoredPosition.y is the offset into that window, and the visible
 * part runs from that offset to offset plus height. Scrolling moves the offset, adds lines above
 * or below as gaps open, drops lines that leave view and rebuilds the text. A rebuild from scratch
 * starts at the end of the list, and the scrollbar follows startIndex.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextScroller : MonoBehaviour, IBeginDragHandler, IDragHandler, IScrollHandler
{
    TextWithEvents Text;
    RectTransform textTransform;
    float height;
    private IList<ITextScrollerContent> _strings;
    LinkedList<LineData> buffer;
    float bufferHeight;
    int bufferSize;
    int startIndex;
    public Scrollbar scrollbar;
    
    bool rebuildStarted;
    bool scrollbarEnabled;

    /// <summary>
    /// True while the view sits at the bottom, and only then do new lines scroll into view;
    /// starting true lets the first lines added follow the end of the list.
    /// </summary>
    private bool lastPositionBottom = true;

    public void Awake()
    {
        Text = GetComponentInChildren<TextWithEvents>();
        textTransform = (RectTransform)Text.transform;
        buffer = new LinkedList<LineData>();
    }

    public void Update()
    {
        if (scrollbarEnabled != scrollbar.gameObject.activeSelf)
            scrollbar.gameObject.SetActive(scrollbarEnabled);
    }

    public void OnRectTransformDimensionsChange()
    {
        var size = ((RectTransform)transform).rect.size;
        if (size.x > 0 && size.y > 0)
        {
            // Height is kept in world scale (rect height times lossyScale.y); zero-sized rects are
            // ignored.
            height = size.y * transform.lossyScale.y;
            Rebuild();
        }
    }
    
    void Rebuild()
    {
        buffer.Clear();
        bufferHeight = 0;
        bufferSize = 0;
        startIndex = 0;
        SetPosition(0);
        InitialFill();
    }

    public IList<ITextScrollerContent> strings
    {
        get
        {
            return _strings;
        }
        
        set
        {
            _strings = value;
            Rebuild();
        }
    }

    bool FillTop()
    {
        var size = ((RectTransform)transform).rect.size;

        bool needsUpdate = false;
        // While the offset is above the window's top and earlier strings exist, one is prepended
        // and the offset pushed down by its height so the visible text stays put: offset -15 and a
        // 40-high line give offset 25.
        while (textTransform.anchoredPosition.y < 0 &&
               startIndex > 0)
        {
            LineData line = new LineData(_strings[startIndex - 1]);

            bufferSize++;
            startIndex--;
            // Line heights are the generator's preferred height for the scroller's size, times
            // 1.3.
            line.Height = Text.cachedTextGenerator.GetPreferredHeight(line.Text, Text.GetGenerationSettings(size)) * 1.3f;
            buffer.AddFirst(line);
            bufferHeight += line.Height;
            SetPosition(textTransform.anchoredPosition.y + line.Height);
            needsUpdate = true;
        }
        return needsUpdate;
    }
    
    bool FillBottom()
    {
        var size = ((RectTransform)transform).rect.size;

        bool needsUpdate = false;
        // Appends strings while the window ends above the viewport's bottom edge (bufferHeight -
        // height < offset) and the list has more.
        while (bufferHeight - height < textTransform.anchoredPosition.y &&
               startIndex +
               bufferSize < _strings.Count)
        {
            LineData line = new LineData(_strings[startIndex + bufferSize]);
            bufferSize++;
            line.Height = Text.cachedTextGenerator.GetPreferredHeight(line.Text, Text.GetGenerationSettings(size)) * 1.3f;
            buffer.AddLast(line);
            bufferHeight += line.Height;
            needsUpdate = true;
        }
        return needsUpdate;
    }
    
    void InitialFill()
    {
        if (strings == null || strings.Count == 0)
        {
            Text.SetTextWithReferences(string.Empty, null);
        }
        else
        {
            var size = ((RectTransform) transform).rect.size;

            // Filling walks backwards from the last string until the lines cover height: with
            // height 100, ten strings and 40-high lines it takes strings 9, 8 and 7, giving
            // startIndex 7, bufferHeight 120 and offset 20 so the bottom shows.
            startIndex = strings.Count;
            while (bufferHeight < height &&
                   startIndex > 0)
            {
                startIndex--;

                LineData line = new LineData(_strings[startIndex]);

                bufferSize++;
                line.Height =
                    Text.cachedTextGeneratorForLayout.GetPreferredHeight(line.Text, Text.GetGenerationSettings(size))*1.3f;
                buffer.AddFirst(line);
                bufferHeight += line.Height;
            }


            RebuildText();

            if (bufferHeight > height)
                SetPosition(bufferHeight - height);
        }

        UpdateScrollPosition();
    }
    
    void SetPosition(float y)
    {
        var pos = textTransform.anchoredPosition;
        pos.y = y;
        textTransform.anchoredPosition = pos;
    }

    IEnumerator RebuildAsync()
    {
        StringBuilder sb = new StringBuilder();
        List<BaseChatLink> links = new List<BaseChatLink>();
        // Joins the window's lines with newlines, stamping each line's links with the character
        // offset where that line starts in the joined text; the text is set before the first
        // yield, so it happens as soon as the coroutine starts.
        foreach (var l in buffer)
        {
            var currentLinks = l.content.GetLinks();
            if (currentLinks != null)
            {
                int lineOffsetIndex = sb.Length;

                foreach (var currentLink in currentLinks)
                {
                    currentLink.LineOffsetIndex = lineOffsetIndex;
                }
                
                links.AddRange(currentLinks);
            }
            sb.Append(l.content.GetText());
            sb.Append('\n');
        }
        Text.SetTextWithReferences(sb.ToString(), links);
        rebuildStarted = false;
        yield return null;
    }

    void RebuildText()
    {
        // StartCoroutine needs an active object, so no rebuild runs while inactive; rebuildStarted
        // keeps a second one from starting while one is pending.
        if (gameObject.activeSelf && !rebuildStarted)
        {
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                rebuildStarted = true;
                StartCoroutine(RebuildAsync());
            }
        }
    }
    
    public void Scroll(float delta)
    {
        if (delta < 0)
            ScrollUp(delta);
        else if (delta > 0)
            ScrollDown(delta);

        UpdateScrollPosition();
    }
    
    bool IsAtBottom()
    {
        return startIndex + bufferSize >= _strings.Count && 
               textTransform.anchoredPosition.y >= bufferHeight - height;
    }
    
    bool IsAtTop()
    {
        return startIndex == 0 && 
               textTransform.anchoredPosition.y <= 0;
    }

    void ScrollUp(float delta)
    {
        if (IsAtTop())
        {
            return;
        }

        SetPosition(textTransform.anchoredPosition.y + delta);

        // If the window reaches more than its last line's height below the viewport, that line is
        // out of view and dropped; the top is then refilled and the offset set again against the
        // new bufferHeight.
        if (textTransform.anchoredPosition.y + height - bufferHeight < -buffer.Last.Value.Height)  // remove one
        {
            bufferHeight -= buffer.Last.Value.Height;
            bufferSize--;
            buffer.RemoveLast();
            FillTop();
            RebuildText();
            SetPosition(bufferHeight - height + delta);
            return;
        }
        else if(FillTop())
            RebuildText();

        lastPositionBottom = false;
    }
    
    bool ScrollDown(float delta)
    {
        if (IsAtBottom())
        {
            lastPositionBottom = true;
            return true;
        }

        SetPosition(textTransform.anchoredPosition.y + delta);

        if (buffer.First != null)
        {
            // Once the offset passes the first line's height that line is wholly above the view,
            // so it is dropped, startIndex moves on and the offset resets to 0.
            if (textTransform.anchoredPosition.y > buffer.First.Value.Height)
            {
                // remove one
                bufferHeight -= buffer.First.Value.Height;
                bufferSize--;
                startIndex++;
                buffer.RemoveFirst();
                SetPosition(0);
                RebuildText();
            }
        }
        if (FillBottom())
            RebuildText();

        return false;
    }
    
    public void OnFirstLineDeleted()
    {
        // Treats the first string as already gone from the list, so every index has moved down by
        // one. With startIndex 0 the deleted string is the first buffered line, which is dropped
        // and the bottom refilled; otherwise startIndex is decremented so the window keeps the
        // same strings, and lastPositionBottom is set once startIndex is 0.
        if (_strings.Count > 0)
        {
            if (startIndex == 0)
            {
                bufferHeight -= buffer.First.Value.Height;
                bufferSize--;
                buffer.RemoveFirst();
                FillBottom();
                RebuildText();
                SetPosition(0);
            }

            if (startIndex > 0)
            {
                startIndex--;
            }

            if (startIndex == 0)
            {
                lastPositionBottom = true;
            }
        }

        UpdateScrollPosition();
    }

    public void OnLastLineAdded()
    {
        // Only follows the new string when the view was at the bottom: its measured height is the
        // ScrollDown step, repeated until ScrollDown reports the bottom, and the offset is then
        // aligned so the window's end meets the viewport's bottom, or set to 0 when all fits.
        if (lastPositionBottom)
        {
            var size = ((RectTransform) transform).rect.size;
            var pointHeight =
                Text.cachedTextGenerator.GetPreferredHeight(_strings[_strings.Count - 1].GetText(),
                    Text.GetGenerationSettings(size))*1.3f;

            if (FillBottom())
                RebuildText();

            while (!ScrollDown(pointHeight))
            {
            }
            
            if (bufferHeight > height)
                SetPosition(bufferHeight - height);
            else
                SetPosition(0);
        }

        UpdateScrollPosition();
    }

    private void UpdateScrollPosition()
    {
        if (scrollbar != null)
        {
            var isZeroPointerPosition = Mathf.Approximately(textTransform.anchoredPosition.y, 0f);
            // The scrollbar is hidden when there is no list, or when the whole list is in the
            // window at offset 0.
            if (_strings == null || (bufferSize == _strings.Count && isZeroPointerPosition))
            {
                scrollbarEnabled = false;
            }
            else
            {
                scrollbarEnabled = true;

                if (IsAtTop())
                {
                    scrollbar.value = 1f;
                }
                else if (IsAtBottom())
                {
                    scrollbar.value = 0f;
                }
                else
                {
                    // Between the ends the value is 1 - startIndex / (Count - bufferSize): 10
                    // strings, 3 in the window and startIndex 2 give 1 - 2/7, about 0.71.
                    if (_strings.Count > bufferSize)
                    {
                        var range = _strings.Count - bufferSize;

                        var sliderStep = 1f - (float) startIndex/(float) range;

                        scrollbar.value = sliderStep;
                    }
                }
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Scroll(eventData.delta.y);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnScroll(PointerEventData eventData)
    {
        Scroll(-eventData.scrollDelta.y*10);
    }
}
