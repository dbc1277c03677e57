/*
 * Drives one ball on the shooter board from its BallShoot_Ball view model. Bind caches the
 * collider radius, hit mask, sorting layer and starting scales, then subscribes to the model's
 * commands and property changes to swap sprites, play effects and show or hide the object. A fired
 * ball moves in a coroutine whose subscription is kept in _disposable. Each step calls DetectHit,
 * which either reports a ball collision to the model or bursts the ball on a wall, and in both
 * cases stops that coroutine. While the ball rides a path, each Interval change places it on the
 * curve and picks the pattern frame that makes it look like it rolls.
 */
namespace MatchThree
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using DG.Tweening;
    using TMPro;
    using UniRx;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;


    public class BallShoot_BallView : BallShoot_BallViewBase {
    	
    	
    	public Sprite TimerSprite;
    	public Sprite BombSprite;
    	public Sprite BaseRainbowSprite;
    	public Sprite RainbowSpecularSprite;
    	/// <summary>
    	/// Frames cycled on PatternRenderer for a rainbow ball, either on a timer or by path
    	/// distance.
    	/// </summary>
    	[Inspector("SpritePicker" , "Sprites", "PatternRenderer", "sprite")]
    	public BallSpiningSprite RainbowSpining;
    	public Transform BallTransform;
        public SpriteRenderer BaseRender;
        public SpriteRenderer PatternRenderer;
        public SpriteRenderer SpecularRenderer;
        public SpriteRenderer SpecialRender;
        public SpriteRenderer FlareRender;
        public int Index;
        public TextMeshPro TextMesh;
        /// <summary>
        /// World position the special icon flies in from. It is static, so it is shared by every
        /// ball, and it is written in the board view's Bind.
        /// </summary>
        public static Vector3 TimerIconFrom;

        [UseReference]
        public List<BallShootComboSprites> ComboSprites;

        public Sprite[] BaseSprites;
        public Sprite[] SpecularSprites;

        [UseReference]
        public List<BallSpiningSprite> PatternSprites;

        [UseReference]
        public List<Color> ParticleColors;
        public Animator FireAnimator;
        /// <summary>
        /// Multiplier on the collider radius for the DetectHit and InRangeOfBomb checks. For
        /// example, radius 0.5 gives a hit circle of 0.27 in DetectHit and 0.81 in InRangeOfBomb.
        /// </summary>
        public float HitScale = 0.54f;
        /// <summary>
        /// Captured in Bind and used to restore the ball after the spawn pop-in and after a blink
        /// pulse.
        /// </summary>
        private Vector3 initScale;
        private Vector3 initRenderScale;
        private Vector3 initTailScale;
        /// <summary>
        /// Subscription of the running fire coroutine. Disposing it stops the ball's movement,
        /// which DetectHit and the Active binding both do.
        /// </summary>
        private IDisposable _disposable;
        /// <summary>
        /// Sorting layer read from SpecialRender in Bind and reapplied when a special icon appears.
        /// </summary>
        private int specialLayer;
        private int _objectMask;
        private float radius;
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Waits one frame, then for Bomb or Timer sets the model's Special, which through the
        /// Special binding shows SpecialRender with the matching sprite. The icon then starts
        /// transparent and four times larger at TimerIconFrom, fades in over 0.3 s and shrinks back
        /// over 0.2 s, while the frame loop slides it to its original spot in 0.5 s. Rainbow only
        /// sets Color to -1, and the Color binding turns that into the rainbow look.
        /// </summary>
        IEnumerator IEBecomeSpecial(BS_BecomeSpecialCommand data)
        {
            yield return null;

            MyAudioControllerService.Instance.Play(SoundEnum.CreateSpecial);
            if(data.Argument == BallSpecial.Bomb || data.Argument == BallSpecial.Timer){
                SpecialRender.sortingLayerID = specialLayer;
                SpecialRender.sortingOrder = 2;


                BallShoot_Ball.Special = data.Argument;
                var skilScale = SpecialRender.transform.localScale;
                SpecialRender.transform.localScale = skilScale * 4;
                // The end point is read before the move and the start point after it, so both are
                // local positions even though TimerIconFrom is a world position.
                var end = SpecialRender.transform.localPosition;
                SpecialRender.transform.position = TimerIconFrom;
                var start = SpecialRender.transform.localPosition;
                SpecialRender.color = new Color(1,1,1,0);
                SpecialRender.DOFade(1, 0.3f)
                             .OnComplete(() =>
                    SpecialRender.transform.DOScale(skilScale, 0.2f)
                );

                var t = 0f;
                var time = 0.5f;
                // Stepping by frame time can push t / time past 1 on the last step; Vector3.Lerp
                // clamps, so the icon lands exactly on end.
                while(t < time){
                    t += Time.deltaTime;
                    SpecialRender.transform.localPosition = Vector3.Lerp(start, end, t / time);
                    yield return null;
                }
            }else if(data.Argument == BallSpecial.Rainbow)
            {
                BallShoot_Ball.Color = -1;
            }
        }
        private void BS_BecomeSpecial(BS_BecomeSpecialCommand data)
        {
            // Wrapping the coroutine in an observable starts it when it is subscribed.
            Observable.FromCoroutine(() => IEBecomeSpecial(data))
                      .Subscribe();
        }
        /// <summary>
        /// Timer that cycles rainbow frames for a rainbow ball with no path; it is disposed on
        /// every Color change.
        /// </summary>
        private IDisposable _rainbowSpiningDispose;
        public override void Bind()
        {
            base.Bind();
            // DetectHit only sees colliders on these layers.
            _objectMask = LayerMask.GetMask("Ball", "Wall_L", "Wall_R", "Wall_B", "Wall_T");

            radius = GetComponent<CircleCollider2D>().radius;
            specialLayer = SpecialRender.sortingLayerID;
            if(FlareRender != null){
                FlareRender.gameObject.SetActive(false);
            }

            initScale = transform.localScale;
            initRenderScale = BallTransform.transform.localScale;
            // Gives the model a back reference to this view.
            BallShoot_Ball.View = this;

            BallShoot_Ball.BS_BecomeSpecial.Subscribe(BS_BecomeSpecial);
            // Blink fades the flare in over 0.1 s and back out with a two-loop yoyo, then hides
            // it. Meanwhile the ball body pulses to 1.4 times its size and back.
            BallShoot_Ball.BS_Blink.Subscribe(_ => {

                if(FlareRender != null)
                {
                    FlareRender.gameObject.SetActive(true);
                    FlareRender.color = new Color(1,1,1,0);
                    FlareRender.DOFade(1f, 0.1f)
                                .SetLoops(2, LoopType.Yoyo)
                                .OnComplete(() =>
                                    FlareRender.gameObject.SetActive(false)
                                );
                }

                BallTransform.transform.DOScale(initRenderScale * 1.4f, 0.1f).SetLoops(2, LoopType.Yoyo);
            });
            BindProperty(BallShoot_Ball.SpecialProperty, value => {
                // Only Bomb and Timer show the icon, and only Bomb shows the fire animation; any
                // other value hides both.
                SpecialRender.gameObject.SetActive(value == BallSpecial.Bomb || value == BallSpecial.Timer);
                if(value == BallSpecial.Bomb)
                {
                    SpecialRender.sprite = BombSprite;
                }
                if(value == BallSpecial.Timer)
                {
                    SpecialRender.sprite = TimerSprite;
                }
                FireAnimator.gameObject.SetActive(value == BallSpecial.Bomb);
            }, true);
            BindProperty(BallShoot_Ball.IndexInLineProperty, value => {
                if(TextMesh != null){
                    TextMesh.text = value.ToString();
                }
            }, true);

            // Turning Active off stops a running fire coroutine; turning it on makes the ball
            // visible again through Display.
            BindProperty(BallShoot_Ball.ActiveProperty, value => {
                if(!value && _disposable != null)
                {
                    _disposable.Dispose();
                }
                if(value)
                {
                    BallShoot_Ball.Display = true;
                }
            }, true);
            BindProperty(BallShoot_Ball.DisplayProperty, value => {
                gameObject.SetActive(value);
                // Display also resets the body scale, so a ball that reappears starts at the size
                // captured in Bind.
                BallTransform.transform.localScale = initRenderScale;
            }, true);
            // Burst hides the ball and spawns one effect at its position. A bomb gets the bomb
            // effect with sound; a rainbow gets the rainbow effect when Special is Rainbow or
            // Color is -1. Any other ball gets the plain particle, tinted with the ParticleColors
            // entry found through the service's ColorChanger map of this ball's Color.
            BallShoot_Ball.BS_Burst.Subscribe(data =>
            {
                BallShoot_Ball.Display = false;
                if(BallShoot_Ball.Special == BallSpecial.Bomb)
                {
                    AdvancedPoolManager.Instance.SpawnParticle("Bomb", transform.localPosition);
                    MyAudioControllerService.Instance.Play(SoundEnum.Bomb);
                }
                else if(BallShoot_Ball.Special == BallSpecial.Rainbow || BallShoot_Ball.Color == -1)
                {
                    AdvancedPoolManager.Instance.SpawnParticle("ParticleRainbow", transform.localPosition);
                }
                else
                {

                    AdvancedPoolManager.Instance.SpawnParticle("BallParticle", transform.localPosition, ParticleColors[BallShootGameService.Instance.ColorChanger[BallShoot_Ball.Color]]);
                }
            });
            BallShoot_Ball.BS_BallSpawn.Subscribe(_ => {
                // The spawn pops the ball in from zero scale to its captured scale over 0.5 s.
                transform.localScale = Vector3.zero;
                transform.DOScale(initScale, 0.5f);
            });
            BallShoot_Ball.BS_Combo.Subscribe(data =>
            {
                // Images[0] gets this color's text sprite and Images[1] the sprite for the combo
                // count in data.Argument, so both lists need entries at those indexes.
                var imgPopup = AdvancedPoolManager.Instance.SpawnImg("Combo", transform.localPosition);
                imgPopup.Images[0].sprite = ComboSprites[BallShoot_Ball.Color].TextSprite;
                imgPopup.Images[1].sprite = ComboSprites[BallShoot_Ball.Color].ValueSprites[data.Argument];
            });
            // Debug aid: it logs the count, clears Debug on every ball in the parent collection,
            // then flags each ball that InRangeOfBomb returns.
            BallShoot_Ball.BS_TestBombHit.Subscribe(_ => {
                Debug.Log(InRangeOfBomb().Count);
                foreach(BallShoot_BallViewModel i in BallShoot_Ball.Parent)
                {
                    i.Debug = false;
                }
                foreach(BallShoot_BallViewModel i in InRangeOfBomb())
                {
                    i.Debug = true;
                    print(i.Identifier);
                }
               
            });

            BindProperty(BallShoot_Ball.IsMovingProperty, _ => {

            }, true);

            // Colors 0 and up take their base and pattern sprites from the index that
            // ColorAfterChanger returns, not from Color itself, and -1 shows rainbow frames. The
            // previous spin timer is disposed first so that at most one runs.
            BindProperty(BallShoot_Ball.ColorProperty, value =>
            {
                if(_rainbowSpiningDispose != null)
                {
                    _rainbowSpiningDispose.Dispose();
                }

                if(value >= 0)
                {
                    BaseRender.sprite = BaseSprites[BallShoot_Ball.ColorAfterChanger()];

                    PatternRenderer.sprite = PatternSprites[BallShoot_Ball.ColorAfterChanger()].Sprites[0];
                }
                else if(value == -1)
                {
                    BaseRender.sprite = RainbowSpining.Sprites[0];
                    PatternRenderer.sprite = RainbowSpining.Sprites[0];
                    // Only a rainbow ball with no path spins on the 100 ms timer; on a path the
                    // Interval binding picks the frame.
                    if(BallShoot_Ball.Path == null)
                    {
                        _rainbowSpiningDispose = Observable.Interval(System.TimeSpan.FromMilliseconds(100)).Subscribe(l =>
                        {
                            // Masking the tick count to 20 bits keeps the int cast non-negative
                            // before the modulo over the frame count.
                            int i = (int)l & 0xFFFFF;
                            PatternRenderer.sprite = RainbowSpining.Sprites[i % RainbowSpining.Sprites.Count];
                        }).DisposeWith(this);
                    }
                }
            }, true);
            BindProperty(BallShoot_Ball.SpinSpeedProperty, value => {
            }, true);

            // Interval is the ball's distance along its path. Each change calls InitPath and moves
            // the ball to that point on the reparameterized curve, using GetPos2 for colored balls
            // and GetPos for rainbow. It then turns the pattern toward the step just taken and
            // picks a frame from the distance.
            BindProperty(BallShoot_Ball.IntervalProperty, value =>{
                if(BallShoot_Ball.Color >= 0)
                {                    
                    var pS = PatternSprites[BallShoot_Ball.ColorAfterChanger()];
                    if(BallShoot_Ball.Path != null)
                    {
                        BallShoot_Ball.Path.InitPath();
                        var originPos = transform.position;
                        var desPos = BallShoot_Ball.Path.Reparamater.GetPos2(value);
                        transform.position = BallShoot_Ball.Path.Reparamater.GetPos2(value);
                        // Adds the angle that GetEulerAngle gives from the old to the new position
                        // to a -90 degree base.
                        PatternRenderer.transform.localEulerAngles = new Vector3(0f, 0f, -90f) + originPos.GetEulerAngle(desPos);

                        var interval = BallShoot_Ball.Path.BallInterval;

                        // The clamp only affects the frame choice; the position above was taken
                        // from the unclamped value.
                        if(value < 0)
                        {
                            value = 0;
                        }
                        
    
                        // For example, with value 2.5, BallInterval 1, BallSpinInterval 2 and 9
                        // frames: 2.5 % 1 = 0.5, interval becomes 2, 0.5 % 2 = 0.5, and index =
                        // round(0.5 / 2 * 8) = 2.
                        var elementInterval = value % interval;
                        var maxIndex = pS.Sprites.Count - 1;
                        interval *= BallShootGameService.Instance.BallSpinInterval;
                        elementInterval %= interval; 
                        var index = Mathf.RoundToInt(elementInterval / interval * maxIndex);
                        if(index < 0 || index >= pS.Sprites.Count)
                        {
                            Debug.Log(index + "/" + pS.Sprites.Count + " " + gameObject.name);
                        }
                        // The sprite is only assigned when the frame changes.
                        if(PatternRenderer.sprite != pS.Sprites[index])
                        {
                            PatternRenderer.sprite = pS.Sprites[index];
                        }
                    }
                }
                else if(BallShoot_Ball.Color == -1)
                {                    
                    
                    var pS = RainbowSpining;
                    if(BallShoot_Ball.Path != null)
                    {
                        BallShoot_Ball.Path.InitPath();
                        var originPos = transform.position;
                        var desPos = BallShoot_Ball.Path.Reparamater.GetPos(value);
                        transform.position = BallShoot_Ball.Path.Reparamater.GetPos(value);
                        PatternRenderer.transform.localEulerAngles = new Vector3(0f, 0f, -90f) + originPos.GetEulerAngle(desPos);
                        var interval = BallShoot_Ball.Path.BallInterval;
                        if(value < 0)
                        {
                            value = 0;
                        }
                        var elementInterval = value % interval;
                        var maxIndex = pS.Sprites.Count - 1;
                        // Same frame choice as for colored balls, scaled by RainbowSpinInterval
                        // instead; the sprite is assigned on every change.
                        interval *= BallShootGameService.Instance.RainbowSpinInterval;
                        elementInterval %= interval; 
                        var index = Mathf.RoundToInt(elementInterval / interval * maxIndex);
                        if(index < 0 || index >= pS.Sprites.Count)
                        {
                            Debug.Log(index + "/" + pS.Sprites.Count + " " + gameObject.name);
                        }
                        PatternRenderer.sprite = pS.Sprites[index];
                    }
                }
            }, true);
        }

        /// <summary>
        /// Collects view models of every ball whose collider overlaps a circle three times the hit
        /// radius. No layer mask is used, and non-ball colliders are skipped, so this ball's own
        /// collider can put it in the list too.
        /// </summary>
        public List<BallShoot_BallViewModel> InRangeOfBomb()
        {
            var list = new List<BallShoot_BallViewModel>();
            var others = Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius * 3 * HitScale);
            foreach(var obj in others)
            {
                if(obj.gameObject.IsView<BallShoot_BallView>())
                {
                    list.Add(obj.gameObject.GetViewModel<BallShoot_BallViewModel>());
                }
            }

            return list;
        }

        /// <summary>
        /// Starts a straight shot and keeps its subscription so a hit or deactivation can stop it.
        /// </summary>
        public void Fire(float time, float distance, Vector3 direction)
        {

            _disposable = Observable.FromCoroutine(() => DoFire(time, distance, direction)).Subscribe();
        }

        /// <summary>
        /// t goes from 0 to 1 in steps of frame time divided by time, so the shot covers distance
        /// along direction in about time seconds. Each step checks for hits, counting walls, and
        /// waits for the next physics step. If nothing stops it, the ball ends inactive and hidden.
        /// </summary>
        IEnumerator DoFire(float time, float distance, Vector3 direction)
        {
            var startPos = transform.position;
            var desPos = startPos + direction * distance;
            float delta = 0;
            float tailScalingTime = 0.05f;
            var t = 0f;
            do
            {
                transform.position = Vector3.Lerp(startPos, desPos, t);
                t += Time.deltaTime / time;

                delta += Time.deltaTime;
                DetectHit(radius, false);
                yield return new WaitForFixedUpdate();
            }while(t < 1);

            BallShoot_Ball.Active = false;
            BallShoot_Ball.Display = false;
            yield return null;
        }

        public void Fire(float speed, List<Vector3> path)
        {
            _disposable = Observable.FromCoroutine(() => DoFire(speed, path)).Subscribe();
        }

        /// <summary>
        /// speed acts as seconds per unit: a 4-unit segment with speed 0.25 takes 1 s. The first
        /// segment ignores walls, and the optional second one, from path[1] to path[2], counts
        /// them. path needs at least two points, and points after the third are not used.
        /// </summary>
        IEnumerator DoFire(float speed, List<Vector3> path)
        {
            var from = path[0];
            var to = path[1];
            var length = Vector3.Distance(from, to);
            var t = 0f;
            var time = length * speed;
            while(t <= time)
            {
                t += Time.deltaTime;
                transform.position = Vector3.Lerp(from, to, t / time);
                DetectHit(radius, true);
                yield return null;
            }

            if(path.Count >= 3)
            {
                from = path[1];
                to = path[2];
                length = Vector3.Distance(from, to);
                t = 0f;
                time = length * speed;
                while(t <= time)
                {
                    t += Time.deltaTime;
                    transform.position = Vector3.Lerp(from, to, t / time);
                    DetectHit(radius, false);
                    yield return null;
                }
            }
            // When DetectHit stops the coroutine, these lines are never reached.
            BallShoot_Ball.Active = false;
            BallShoot_Ball.Display = false;
            yield return null;
        }
        /// <summary>
        /// Checks the masked layers within radius times HitScale. The first ball in the overlap
        /// array is reported to the model through ExecuteBS_Collide and the coroutine is stopped,
        /// leaving Active and Display to the model. The first non-ball collider, unless ignoreWall
        /// is set, bursts this ball with effects and sound, stops the coroutine and hides the ball.
        /// Later colliders are not checked, and every overlap found is returned.
        /// </summary>
        public Collider2D[] DetectHit(float radius, bool ignoreWall)
        {
            var others = Physics2D.OverlapCircleAll(transform.position, radius * HitScale, _objectMask);
            foreach(var obj in others)
            {
                
                if(obj.gameObject.IsView<BallShoot_BallView>())
                {
                    BallShoot_Ball.ExecuteBS_Collide(obj.GetComponent<BallShoot_BallView>().BallShoot_Ball);
                    
                    if(_disposable != null)
                        _disposable.Dispose();
                    break;
                }
                else if(!ignoreWall)
                {
                    // This if is separate from the next one, so a bomb also gets the rainbow or
                    // color particle below.
                    if(BallShoot_Ball.Special == BallSpecial.Bomb)
                    {
                        AdvancedPoolManager.Instance.SpawnParticle("Bomb", transform.position, true);
                        MyAudioControllerService.Instance.Play(SoundEnum.Bomb);
                    }
                    if(BallShoot_Ball.Special == BallSpecial.Rainbow || BallShoot_Ball.Color == -1)
                    {
                        AdvancedPoolManager.Instance.SpawnParticle("ParticleRainbow", transform.position, true);
                    }
                    else
                    {

                        // The effect name is built from Color, for example Color 2 gives
                        // "Particle2".
                        AdvancedPoolManager.Instance.SpawnParticle("Particle" + BallShoot_Ball.Color, transform.position, true);
                    }
                    MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                    if(_disposable != null)
                        _disposable.Dispose();
                    BallShoot_Ball.Active = false;
                    BallShoot_Ball.Display = false;
                    break;
                }
                
            }
            return others;
        }
        
        /// <summary>
        /// Logs once if any ball overlaps the full collider radius, with no HitScale and no layer
        /// mask.
        /// </summary>
        public void Test()
        {
            var others = Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius);
            foreach(var obj in others)
            {
                if(obj.gameObject.IsView<BallShoot_BallView>())
                {
                    Debug.Log("hitt");
                    break;
                }
            }
        }
        public bool CollideTheWall()
        {
            var others = Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius * 0.8f);
             foreach(var obj in others)
            {
                var layer = obj.transform.gameObject.layer;
                // Looks for the wall layers, using 80% of the collider radius.
                if((LayerMask.GetMask("Wall_L", "Wall_R", "Wall_B", "Wall_T") & (1 << layer)) != 0)
                {
                    return true;
                }
            }
            return false;
        }
        public void BecomeRainbow()
        {
            // Goes through the same command as the other specials, so IEBecomeSpecial is what sets
            // Color to -1.
            ExecuteBS_BecomeSpecial(BallSpecial.Rainbow);
        }
    }
}
