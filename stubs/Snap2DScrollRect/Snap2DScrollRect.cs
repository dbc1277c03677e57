// Stand-in for Snap2DScrollRect (a paged, snapping horizontal scroll view): the pages are the active children of
// Content, laid side by side one viewport width apart; Init shows StartAtPage and reports it through onPageChanged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Snap2DScrollRect : MonoBehaviour
{
    // The moving container of the pages; when unset, the first child of this object.
    public Transform Content;

    public int StartAtPage { get; set; }

    public event Action<int> onPageChanged;

    Transform ContentOrFirstChild => Content != null ? Content : (transform.childCount > 0 ? transform.GetChild(0) : null);

    // The viewport width: this object's rect, when it is a RectTransform.
    float PageWidth => transform is RectTransform rt && rt.rect.width > 0 ? rt.rect.width : 1f;

    // Scrolls back to the first page; with destroyPages, also removes the pages already in Content.
    public void Clear(bool destroyPages)
    {
        var content = ContentOrFirstChild;
        if (content == null) return;
        if (destroyPages)
        {
            var pages = new List<Transform>();
            foreach (Transform page in content) pages.Add(page);
            foreach (var page in pages) DestroyImmediate(page.gameObject);
        }
        content.localPosition = new Vector3(0f, content.localPosition.y, content.localPosition.z);
    }

    public void Init()
    {
        var content = ContentOrFirstChild;
        if (content == null) return;
        var pages = new List<Transform>();
        foreach (Transform page in content)
            if (page.gameObject.activeSelf) pages.Add(page);
        float width = PageWidth;
        for (int i = 0; i < pages.Count; i++)
            pages[i].localPosition = new Vector3(i * width, pages[i].localPosition.y, pages[i].localPosition.z);
        int current = Math.Max(0, Math.Min(StartAtPage, pages.Count - 1));
        content.localPosition = new Vector3(-current * width, content.localPosition.y, content.localPosition.z);
        onPageChanged?.Invoke(current);
    }
}
