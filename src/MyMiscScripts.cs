/*
 * Extension helpers built on DOTween and Unity UI: tweens that slide objects by whole view or
 * canvas sizes, scale-in animations, and sprite creation from image bytes. They also create and
 * stretch UI Images, test PointDirection flags, measure path length and place a RectTransform as a
 * line between two points. The world-space movers derive the visible area from an orthographic
 * camera, while the RectTransform movers use the canvas rect. The movers and ScaleIn start a tween
 * and return at once; an optional callback runs when the move completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


using DG.Tweening;

public static class MyMiscScripts
{
    /// <summary>
    /// Shifts the object by one full view width or height in local space. Only exactly LEFT, RIGHT,
    /// TOP or BOTTOM move it; any other value, including combined flags, starts no tween.
    /// </summary>
    public static void MoveOutScreen(this Transform transform, PointDirection direction, float duration, Camera camera, TweenCallback onComplete = null)
    {
        if (direction == PointDirection.LEFT || direction == PointDirection.RIGHT)
        {
            float w;
            // In landscape, orthographicSize 5 and aspect 16/9 give w = 5*2*1.778 ≈ 17.8;
            // otherwise w is twice orthographicSize.
            if (Camera.main.pixelWidth > Camera.main.pixelHeight)
            {
                w = camera.orthographicSize * 2.0f * camera.aspect;
            }
            else
            {
                w = camera.orthographicSize * 2.0f;
            }

            float MoveX = transform.localPosition.x + ((direction == PointDirection.LEFT) ? -w : w);
            if (onComplete != null)
            {
                transform.DOLocalMoveX(MoveX, duration).OnComplete(onComplete);
            }
            else
            {
                transform.DOLocalMoveX(MoveX, duration);
            }
        }
        else
        if (direction == PointDirection.TOP || direction == PointDirection.BOTTOM)
        {
            float h;
            if (Camera.main.pixelWidth > Camera.main.pixelHeight)
            {
                h = camera.orthographicSize * 2.0f;
            }
            else
            {
                // In portrait, orthographicSize 5 and aspect 0.5 give h = 5*2/0.5 = 20.
                h = camera.orthographicSize * 2.0f / camera.aspect;
            }

            float MoveY = transform.localPosition.y + ((direction == PointDirection.BOTTOM) ? -h : h);
            if (onComplete != null)
            {
                transform.DOLocalMoveY(MoveY, duration).OnComplete(onComplete);
            }
            else
            {
                transform.DOLocalMoveY(MoveY, duration);
            }
        }
    }

    public static Sprite ToSprite(this TextAsset asset)
    {
        // The 2x2 size is a placeholder, since LoadImage resizes the texture to the image. The
        // sprite then covers the whole texture with a centred pivot at 100 pixels per unit.
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(asset.bytes);

        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
    }

    /// <summary>
    /// Canvas counterpart of the camera version: the step is the canvas rect's width or height,
    /// applied to localPosition. Other direction values do nothing here as well.
    /// </summary>
    public static void MoveOutScreen(this RectTransform transform, PointDirection direction, float duration, Canvas canvas, TweenCallback onComplete = null)
    {
        float w, h;
        RectTransform CanvasRectTransform = canvas.GetComponent<RectTransform>();
        if (direction == PointDirection.LEFT || direction == PointDirection.RIGHT)
        {
            w = CanvasRectTransform.rect.width;


            float MoveX = transform.localPosition.x + ((direction == PointDirection.LEFT) ? -w : w);
            if (onComplete != null)
            {
                transform.DOLocalMoveX(MoveX, duration).OnComplete(onComplete);
            }
            else
            {
                transform.DOLocalMoveX(MoveX, duration);
            }
        }
        else
        if (direction == PointDirection.TOP || direction == PointDirection.BOTTOM)
        {
            h = CanvasRectTransform.rect.height;               

            float MoveY = transform.localPosition.y + ((direction == PointDirection.BOTTOM) ? -h : h);
            if (onComplete != null)
            {
                transform.DOLocalMoveY(MoveY, duration).OnComplete(onComplete);
            }
            else
            {
                transform.DOLocalMoveY(MoveY, duration);
            }
        }
    }


    /// <summary>
    /// move is measured in view sizes: (1, -0.5) with a 17.8 by 10 view moves 17.8 right and 5
    /// down. Width and height follow the same landscape/portrait rule as MoveOutScreen.
    /// </summary>
    public static void MoveScreen(this Transform transform, Vector2 move, float duration, Camera camera, TweenCallback onComplete = null)
    {
        float w;
        if (Camera.main.pixelWidth > Camera.main.pixelHeight)
        {
            w = camera.orthographicSize * 2.0f * camera.aspect;
        }
        else
        {
            w = camera.orthographicSize * 2.0f;
        }

        float h;
        if (Camera.main.pixelWidth > Camera.main.pixelHeight)
        {
            h = camera.orthographicSize * 2.0f;
        }
        else
        {
            h = camera.orthographicSize * 2.0f / camera.aspect;
        }

        Vector2 MoveTo = new Vector2(transform.localPosition.x + move.x * w, transform.localPosition.y + move.y * h);

        if (onComplete != null)
        {
            transform.DOLocalMove(MoveTo, duration).OnComplete(onComplete);
        }
        else
        {
            transform.DOLocalMove(MoveTo, duration);
        }
    }

    /// <summary>
    /// Same as above, with the canvas rect supplying the view size.
    /// </summary>
    public static void MoveScreen(this RectTransform transform, Vector2 move, float duration, Canvas canvas, TweenCallback onComplete = null)
    {
        RectTransform CanvasRectTransform = canvas.GetComponent<RectTransform>();
        float w = CanvasRectTransform.rect.width;
        float h = CanvasRectTransform.rect.height;

        Vector2 MoveTo = new Vector2(transform.localPosition.x + move.x * w, transform.localPosition.y + move.y * h);

        if (onComplete != null)
        {
            transform.DOLocalMove(MoveTo, duration).OnComplete(onComplete);
        }
        else
        {
            transform.DOLocalMove(MoveTo, duration);
        }
    }

    /// <summary>
    /// Snaps the scale to zero first so the tween always grows from nothing.
    /// </summary>
    public static void ScaleIn(this Transform transform, Vector3 to, float duration)
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(to, duration);
    }

    public static void ScaleIn(this Transform transform, Vector3 to, Vector3 from, float duration)
    {
        transform.localScale = from;
        transform.DOScale(to, duration);
    }

    /// <summary>
    /// Passing worldPositionStays as true keeps the world placement, which can leave a compensating
    /// scale, so localScale is reset to one afterwards.
    /// </summary>
    public static UnityEngine.UI.Image SpawnImg(RectTransform parent, string name, bool fitParent = false)
    {
        GameObject go = new GameObject(name);
        UnityEngine.UI.Image img = go.AddComponent<UnityEngine.UI.Image>();
        img.rectTransform.SetParent(parent, true);
        img.transform.localScale = Vector3.one;

        if (fitParent)
        {
            FitParent(img.rectTransform);
        }

        return img;
    }

    public static UnityEngine.UI.Image SpawnImg(this Sprite thisSprite, RectTransform parent, string name, bool fitParent = false)
    {
        GameObject go = new GameObject(name);
        UnityEngine.UI.Image img = go.AddComponent<UnityEngine.UI.Image>();
        img.rectTransform.SetParent(parent, true);
        img.transform.localScale = Vector3.one;

        if (fitParent)
        {
            FitParent(img.rectTransform);
        }
        img.sprite = thisSprite;
        return img;
    }

    /// <summary>
    /// Anchors to the parent's full rect with zero sizeDelta and offset, so all four edges coincide
    /// with the parent's.
    /// </summary>
    public static void FitParent(this RectTransform rectTransform)
    {
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.pivot = new Vector2(0.5f, 0.5f);

        rectTransform.sizeDelta = Vector2.zero;
        rectTransform.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// True when the two values share at least one set bit; an empty other never matches.
    /// </summary>
    public static bool Contains(this PointDirection group, PointDirection other)
    {
        return (group & other) != 0;
    }

    /// <summary>
    /// Yields a single WaitForSeconds; it delays only when run as a coroutine.
    /// </summary>
    public static IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    /// <summary>
    /// Sums consecutive segment distances; fewer than two points give 0. The points (0,0,0),
    /// (3,4,0), (3,4,2) give 5 + 2 = 7.
    /// </summary>
    public static float GetLength(this List<Vector3> path)
    {
        float l = 0;
        for (int i = 1; i < path.Count; i++)
            l += Vector3.Distance(path[i], path[i - 1]);

        return l;
    }



    /// <summary>
    /// Places the rect at position1, sets its width to the distance between the points and rotates
    /// it toward position2. This overload also sets height to width, while the public one keeps the
    /// current height. The rect's pivot decides which part of it sits at position1.
    /// </summary>
    private static void DrawUILine(RectTransform lineRect, Vector2 position1, Vector2 position2, float width)
    {
        lineRect.localPosition = position1;
        lineRect.sizeDelta = new Vector2(Vector2.Distance(position1, position2), width);
        lineRect.localEulerAngles = Angle(position1 - position2);
    }


    public static void DrawUILine(RectTransform lineRect, Vector2 position1, Vector2 position2)
    {
        lineRect.localPosition = position1;
        lineRect.sizeDelta = new Vector2(Vector2.Distance(position1, position2), lineRect.sizeDelta.y);
        lineRect.localEulerAngles = Angle(position1 - position2);
    }

    /// <summary>
    /// Negating position1 - position2 gives the vector toward position2, and its Atan2 angle in
    /// degrees becomes the z rotation. For example, p1 (0,0) and p2 (0,10) give 90.
    /// </summary>
    private static Vector3 Angle(Vector2 vec1)
    {
        Vector2 norm = -vec1;
        float angle = Mathf.Atan2(norm.y, norm.x);
        angle *= Mathf.Rad2Deg;
        return new Vector3(0, 0, angle);
    }

}
