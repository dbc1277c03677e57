/*
 * Drives a two-layer background from BallShoot_BackgroundViewModel. Bind creates a middle-layer
 * container if none is assigned, then reacts to three inputs. The Sprites property rebuilds the
 * images, the Display property shows or hides them, and the BS_BgMoveIn and BS_BgMoveOut commands
 * slide both layers up by one container height over one second. Busy stays true while a slide runs
 * and is cleared in the container tween's completion callback; move-out also clears Active, and
 * clears Display once its tween completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;

namespace MatchThree
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    using System;
    using System.Collections.Generic;
    using DG.Tweening;
    using uFrame.MVVM.Bindings;
    using UnityEngine.UI;

    public class BallShoot_BackgroundView : BallShoot_BackgroundViewBase 
    {
        public RectTransform BgLayerParent, MiddleLayerParent;

        public Image BgLayer;
        public List<Image> MiddleLayers;


        /// <summary>
        /// Parent of every middle-layer image; Bind creates it under MiddleLayerParent when it is
        /// unset, and its height sets the slide distance.
        /// </summary>
        public RectTransform MiddleLayersContainer;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        void BS_BgMoveInCommandHandler(BS_BgMoveInCommand data)
        {
            

            // With Argument true the layers are only refitted in place. With false both are placed
            // at anchored y = -height and tweened up by height; for example, height 1080 starts
            // them at -1080 and moves them up by 1080.
            if (data.Argument)
            {
                MyMiscScripts.FitParent(BgLayer.rectTransform);
                MyMiscScripts.FitParent(MiddleLayersContainer);
            }
            else
            {
                BallShoot_Background.Busy = true;
                MyMiscScripts.FitParent(BgLayer.rectTransform);
                MyMiscScripts.FitParent(MiddleLayersContainer);
                var moveY = MiddleLayersContainer.rect.size.y;
                BgLayer.rectTransform.anchoredPosition = new Vector2(0, -moveY);
                MiddleLayersContainer.anchoredPosition = new Vector2(0, -moveY);
                BgLayer.rectTransform.DOLocalMoveY(BgLayer.rectTransform.localPosition.y + moveY, 1f);
                // Only the container's tween clears Busy; the background tween has the same
                // one-second duration and starts in the same call.
                MiddleLayersContainer.DOLocalMoveY(MiddleLayersContainer.localPosition.y + moveY, 1f).OnComplete(() =>
                {
                    
                    BallShoot_Background.Busy = false;
                });
            }

            
        }

        void BS_BgMoveOutCommandHandler(BS_BgMoveOutCommand data)
        {
            // Move-out slides from wherever the layers are now, without refitting, and they are
            // hidden through Display only after the tween completes.
            BallShoot_Background.Active = false;

            BallShoot_Background.Busy = true;
            var moveY = MiddleLayersContainer.rect.size.y;
            BgLayer.rectTransform.DOLocalMoveY(BgLayer.rectTransform.localPosition.y + moveY, 1f);
            MiddleLayersContainer.DOLocalMoveY(MiddleLayersContainer.localPosition.y + moveY, 1f).OnComplete(() =>
            {
                
                BallShoot_Background.Busy = false;
                BallShoot_Background.Display = false;
            });



        }

        private void Display(bool value)
        {
            // BgLayer can still be null here, because the Sprites binding creates it only when the
            // first non-empty list arrives.
            if (BgLayer != null)
            {
                BgLayer.gameObject.SetActive(value);
            }
            MiddleLayers.ForEach(x =>
            {
                x.gameObject.SetActive(value);
            });
        }

        public override void Bind()
        {
            base.Bind();
            if (MiddleLayersContainer == null)
            {
                GameObject go = new GameObject("_Middle Layers Container");
                MiddleLayersContainer = go.AddComponent<RectTransform>();
                MiddleLayersContainer.SetParent(MiddleLayerParent);
                MiddleLayersContainer.localScale = Vector3.one;
                MyMiscScripts.FitParent(MiddleLayersContainer);
            }

            ViewBindings.BindProperty<bool>(this, BallShoot_Background.DisplayProperty, Display, true);
            BallShoot_Background.BS_BgMoveIn.Subscribe(BS_BgMoveInCommandHandler);


            BallShoot_Background.BS_BgMoveOut.Subscribe(BS_BgMoveOutCommandHandler);
            ViewBindings.BindProperty<List<Sprite>>(this, BallShoot_Background.SpritesProperty, (sprites) =>
            {

                if (sprites != null && sprites.Count > 0)
                {
                    // Hides everything first, so middle images left over from a longer earlier
                    // list stay hidden and only the ones reused below are switched back on.
                    Display(false);
                    if (BgLayer == null)
                    {
                        BgLayer = MyMiscScripts.SpawnImg(BgLayerParent, "BgLayer", true);
                    }
                        BgLayer.gameObject.SetActive(true);
                        BgLayer.sprite = sprites[0];

                        // Sprite i, counting from 1, goes to MiddleLayers[i - 1]; with three
                        // sprites and one existing middle image, i = 1 reuses index 0 and i = 2
                        // spawns and appends index 1.
                        for (int i = 1; i < sprites.Count; i++)
                        {
                            
                            if (i - 1 == MiddleLayers.Count)
                            {
                                Image middle_layer = MyMiscScripts.SpawnImg(MiddleLayersContainer, "Middle layer " + i, true);
                             
                                MiddleLayers.Add(middle_layer);
                            }
                            else
                            {
                                MiddleLayers[i - 1].gameObject.SetActive(true);
                            }

                            MiddleLayers[i - 1].sprite = sprites[i];

                        }
                        // While Display is false the layers stay hidden.
                        if (!BallShoot_Background.Display) Display(false);
                   

                }
                else
                {
                    // A null or empty list leaves the current images untouched.
                    Debug.Log("Sprites cannot be null");
                }



            }, true);
        }

    }

    /// <summary>
    /// Marked serializable so Unity can store and edit it in the Inspector: one text sprite paired
    /// with a list of value sprites.
    /// </summary>
    [System.Serializable]
    public class BallShootComboSprites
    {
        public Sprite TextSprite;
        public List<Sprite> ValueSprites;
    }

    [System.Serializable]
    public class BallSpiningSprite
    {
        public List<Sprite> Sprites;
    }
}
