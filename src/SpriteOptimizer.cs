/*
 * Puts a sprite on this object's SpriteRenderer or Image: on Start it converts the assigned
 * TextAsset, and other paths apply sprites from an observable or clear them. The Img and
 * SpriteRenderer properties cache their component lookups and are shared by ChangeSprite and
 * DeleteSource, which touch whichever components exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using Random = System.Random;

using UnityEngine.UI;
using UniRx;


public class SpriteOptimizer : MonoBehaviour
{
    Image _img;

    Image Img
    {
        get
        {
            // Unity's overloaded null check means a missing component is looked up again on every
            // access rather than cached.
            if (_img == null)
            {
                _img = GetComponent<Image>();
            }

            return _img;
        }
    }

    public TextAsset TextureAsset;

    private SpriteRenderer _spriteRenderer;

    SpriteRenderer SpriteRenderer
    {
        get
        {
            if (_spriteRenderer == null)
            {
                _spriteRenderer = GetComponent<SpriteRenderer>();

            }

            return _spriteRenderer;
        }
    }

    private Sprite _optimizeSprite;

    public Sprite GetOptimizedSprite()
    {
        return _optimizeSprite;
    }


    public IObservable<Sprite> IOLoadSprite()
    {
        return Observable.FromCoroutine<Sprite>((observer, cancellationToken)=>
            IELoadSprite(observer, cancellationToken));
    }

    IEnumerator IELoadSprite(IObserver<Sprite> observer, CancellationToken cancellationToken)
    {
        yield return null;
    }



    public void LoadSpriteNew()
    {
        // Each call adds a new subscription; ChangeSprite runs once per sprite the observable
        // emits.
        IOLoadSprite().Subscribe(ChangeSprite);
    }

    void ChangeSprite(Sprite sprite)
    {
        // Both targets get the sprite when the object has an Image and a SpriteRenderer.
        if (Img != null)
        {
            Img.sprite = sprite;
        }

        if (SpriteRenderer != null)
        {
            SpriteRenderer.sprite = sprite;
        }
    }
    void Start()
    {
        Load();
    }


    public void CloneSpriteToStreamingAssets()
    {
   
    }





    public void Load()
    {
        LoadTextAsset();
    }






    public void LoadAndroid()
    {
        StartCoroutine(IELoadAndoid());
    }

    public IEnumerator IELoadAndoid()
    {
        yield return null;
    }


    public void LoadDefaultUnity()
    {
    }








    Sprite LoadSpriteFromUrl(string url)
    {
        if (File.Exists(url))
        {
            Debug.Log("Found " + url);
        }

        byte[] bytes = File.ReadAllBytes(url);
        // LoadImage resizes this 1x1 texture to the decoded image, so a 256x128 file yields a 2.56
        // by 1.28 unit sprite at 100 pixels per unit, pivot at centre.
        var texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        texture.LoadImage(bytes);

        texture.name = url;

        return Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f),
            100);
    }

    public void LoadTextAsset()
    {
        if (TextureAsset != null)
        {
            // Only one target is set: the SpriteRenderer wins, and the Image is used only when no
            // renderer exists.
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().sprite = TextureAsset.ToSprite();
            }
            else if (GetComponent<Image>() != null)
            {
                GetComponent<Image>().sprite = TextureAsset.ToSprite();
            }


        }
    }

    public void DeleteSource()
    {
        if (Img != null)
        {
            Img.sprite = null;
        }

        if (SpriteRenderer != null)
        {
            SpriteRenderer.sprite = null;
        }
    }


}
