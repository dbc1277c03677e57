using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static MatchThree.Scenes.SceneKit;

namespace MatchThree.Scenes
{
    /// <summary>The play screen (game root, board, gunner, spawners), the view prefabs and the pools.</summary>
    /// <remarks>
    /// World coordinates (agreed with LevelData): the orthographic camera (size 5) at the origin sees x -2.8..2.8 and
    /// y -5..5; paths and the gunner's place (GunPos) are world points; a ball is 0.5 across (BallSize), so its
    /// collider radius is 0.25. The board object sits at the world origin; its canvas (Bg1, Bg2, backgrounds) is
    /// 720x1280 scaled to the camera's view (1/128), so a map slides by one screen height. The walls enclose the view.
    /// </remarks>
    public static class PlayLayout
    {
        const float BallRadius = 0.25f;
        const float CanvasScale = 10f / 1280f;
        static readonly string[] Colours = { "red", "green", "blue", "yellow", "purple", "orange" };

        /// <summary>
        /// Kernel scene: the effect pools of AdvancedPoolManager (items cloned into containers at the origin). The game
        /// service keeps its inspector defaults.
        /// </summary>
        public static void BuildKernelParts(BallShootGameService game, AdvancedPoolManager pools)
        {
            var templates = Obj("_PoolPrefabs", pools.transform);
            templates.SetActive(false);
            var effects = Obj("Effects", pools.transform);
            effects.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            pools.Pools.Add(Pool("Bonus", ImageItem("Bonus", templates.transform, 1), effects.transform));
            pools.Pools.Add(Pool("Combo", ImageItem("Combo", templates.transform, 2), effects.transform));
            foreach (var key in new[] { "BallParticle", "Bomb", "ParticleRainbow", "Particle0", "Particle1", "Particle2" })
                pools.Pools.Add(Pool(key, ParticleItem(key, templates.transform), effects.transform));

            var countDown = Label("CountDown", templates.transform).gameObject.AddComponent<TextPoolItem>();
            countDown.Text = countDown.GetComponent<Text>();
            countDown.DespawnType = AdvancedPoolItemDespawnType.Time;
            countDown.DespawnAfter = 0.9f;
            pools.Pools.Add(Pool("CountDown", countDown, effects.transform));
        }

        static AdvancePoolItemPool Pool(string key, AdvancedPoolItem prefab, Transform container) =>
            new AdvancePoolItemPool { Key = key, Prefab = prefab, Container = container, Items = new List<AdvancedPoolItem>() };

        /// <summary>A floating image (bonus score, combo text): shown for a moment, then back in the pool.</summary>
        static ImagePoolItem ImageItem(string name, Transform parent, int images)
        {
            var item = Ui(name, parent, 1, 1).gameObject.AddComponent<ImagePoolItem>();
            item.Images = new List<Image>();
            for (int i = 0; i < images; i++) item.Images.Add(Ui(i == 0 ? "Text" : "Value", item.transform, 1, 0.5f).gameObject.AddComponent<Image>());
            item.MainImage = item.Images[0];
            item.Sprites = new List<Sprite> { Art(name.ToLowerInvariant()) };
            item.DespawnType = AdvancedPoolItemDespawnType.Time;
            item.DespawnAfter = 0.8f;
            return item;
        }

        /// <summary>A burst effect: despawns after its particle system's duration.</summary>
        static ParticlePoolItem ParticleItem(string name, Transform parent)
        {
            var go = Obj(name, parent);
            var main = go.AddComponent<ParticleSystem>().main;
            main.duration = 0.6f;
            var item = go.AddComponent<ParticlePoolItem>();
            item.Particles = new List<ParticleSystem>();
            item.Sprites = new List<Sprite>();
            item.DespawnType = AdvancedPoolItemDespawnType.Auto;
            return item;
        }

        /// <summary>
        /// Main menu scene: the Play sub-screen holding the game root view (HUD and board). The screen starts active so
        /// the game root and board views bind with the scene (a level can be prepared behind the menu); the menu's
        /// first screen request hides it.
        /// </summary>
        public static void BuildPlayScreen(Transform screens, Transform canvas)
        {
            var sceneRoot = canvas.parent;
            var camera = Obj("Main Camera", sceneRoot);
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            var cam = camera.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 5f;

            // View prefabs: templates under an inactive holder, registered by their view-model type. (Gunners are scene
            // objects, see BuildBoard; the guide-line dot is the GuideLine's ItemPrefab.)
            var prefabs = Obj("_PlayPrefabs", sceneRoot);
            prefabs.SetActive(false);
            var ballPrefab = BuildBall("Ball", prefabs.transform);
            uFrame.MVVM.Services.ViewService.RegisterPrefab(ballPrefab.gameObject);
            uFrame.MVVM.Services.ViewService.RegisterPrefab(BuildSpawner(prefabs.transform));
            uFrame.MVVM.Services.ViewService.RegisterPrefab(BuildBackground(prefabs.transform));
            var dot = Obj("Dot", prefabs.transform).AddComponent<GuidLineItem>();
            dot.gameObject.AddComponent<SpriteRenderer>().sprite = Art("dot");

            var play = MainMenuSceneLayout.Screen<PlayScreenView>("PlayScreen", screens, true);

            // The game root view: bound to the loader's "BallShoot_GameRoot" view model; its Board is the board view.
            var game = Ui("Game", play.transform, 720, 1280);
            var root = game.gameObject.AddComponent<BallShoot_GameRootView>();
            root.LevelMode = new List<GameObject>();
            root.EndlessMode = new List<GameObject>();

            var board = BuildBoard(game, dot);
            root._Board = board;
            // GameRootBaseController asks for a positive limit (it logs an error otherwise). The ball-shoot game counts
            // no moves, so this move limit is never reached: a level ends on its target score or at the hole.
            root._LimitType = LimitType.Move;
            root._nLimit = 999;
            BuildHud(game, root);
            BuildGameButtons(canvas, screens, root);
        }

        /// <summary>
        /// The game's buttons on the main menu and on the game popups (built by MainMenuSceneLayout), calling the game
        /// root view's commands: the menu's Play (new arcade game) and Continue (the saved one), Next/Replay/Levels after
        /// a won level, Replay (level) or New game (arcade) and Home after a lost one, Yes/No on the extra-life offer.
        /// Buttons listed in LevelMode/EndlessMode show only in that play mode.
        /// </summary>
        static void BuildGameButtons(Transform canvas, Transform screens, BallShoot_GameRootView root)
        {
            var menu = screens.Find("MenuScreen");
            menu.Find("Play").GetComponent<Button>().onClick.AddPersistentListener(() => root.ExecuteBS_CustomContinue(true));
            var resume = MainMenuSceneLayout.NavButton("Continue", menu, SubScreenState.Play);
            resume.transform.localPosition = new Vector3(0, 420);
            resume.onClick.AddPersistentListener(() => root.ExecuteBS_CustomContinue(false));

            var popups = canvas.Find("PopupUI/Popups");
            var win = popups.Find("WinPopup");
            var over = popups.Find("GameOverPopup");
            // The game root's UI binding: Next plays the next level of the category, Replay the same level; the Win popup
            // shows Next while the category has another level and Category after its last one.
            var bind = root.gameObject.AddComponent<GameRootBaseBindUIComponent>();
            bind.PauseButtons = new List<Button>();
            bind.ResumeButtons = new List<Button>();
            bind.ClearButtons = new List<Button>();
            bind.HintButtons = new List<Button>();
            bind.NextButtons = new List<Button> { PopupButton("Next", win, 0, "Next") };
            bind.ReplayButtons = new List<Button> { PopupButton("WinReplay", win, -1, "Replay"), PopupButton("Replay", over, 0, "Replay") };
            bind.Win_NextButton = bind.NextButtons[0].gameObject;
            bind.Win_CategoryButton = CloseTo("WinCategory", win, 0, "Category", SubScreenState.Category);
            root.LevelMode.Add(bind.ReplayButtons[0].gameObject);
            root.LevelMode.Add(bind.ReplayButtons[1].gameObject);
            root.LevelMode.Add(CloseTo("WinLevels", win, -2, "Levels", SubScreenState.Level));

            root.EndlessMode.Add(PopupButton("NewGame", over, 0, "New game", () => root.ExecuteBS_CustomContinue(true)).gameObject);
            CloseTo("GameOverHome", over, -1, "Home", SubScreenState.Home);

            var offer = popups.Find("OfferExtraLifePopup");
            PopupButton("Yes", offer, 0, "Yes", () => root.ExecuteBS_OfferAdsRespond(true));
            PopupButton("No", offer, -1, "No", () => root.ExecuteBS_OfferAdsRespond(false));
        }

        static Button PopupButton(string name, Transform popup, int row, string label, UnityAction onClick = null)
        {
            var button = Button(name, popup, label);
            button.transform.localPosition = new Vector3(0, -100 + 110 * row);
            if (onClick != null) button.onClick.AddPersistentListener(onClick);
            return button;
        }

        /// <summary>The popup's Close button (PopupItem closes the popup with it), going to a menu screen.</summary>
        static GameObject CloseTo(string name, Transform popup, int row, string label, SubScreenState screen)
        {
            var button = MainMenuSceneLayout.NavButton(name, popup, screen, label);
            button.transform.localPosition = new Vector3(0, -100 + 110 * row);
            popup.GetComponent<PopupItem>().Close = button;
            return button.gameObject;
        }

        static BallShoot_GameBoardView BuildBoard(Transform game, GuidLineItem dot)
        {
            var boardObject = Obj("Board", game);
            boardObject.transform.position = Vector3.zero;

            // The board's canvas: backgrounds and the two map holders (path copies are parented under Bg1/Bg2).
            var boardCanvas = Ui("BoardCanvas", boardObject.transform, 720, 1280);
            boardCanvas.localPosition = Vector3.zero;
            boardCanvas.localScale = Vector3.one * CanvasScale;
            var canvas = boardCanvas.gameObject.AddComponent<Canvas>();
            var backgrounds = Ui("Backgrounds", boardCanvas, 720, 1280);
            var bg1 = Ui("Bg1", boardCanvas, 720, 1280);
            var bg2 = Ui("Bg2", boardCanvas, 720, 1280);
            var timerIcon = Ui("TimerIcon", boardCanvas, 60, 60, -300, 560);

            var walls = Obj("Walls", boardObject.transform).transform;
            Wall("WallLeft", walls, "Wall_L", new Vector2(-3.3f, 0), new Vector2(1, 12));
            Wall("WallRight", walls, "Wall_R", new Vector2(3.3f, 0), new Vector2(1, 12));
            Wall("WallTop", walls, "Wall_T", new Vector2(0, 5.5f), new Vector2(8, 1));
            Wall("WallBottom", walls, "Wall_B", new Vector2(0, -5.5f), new Vector2(8, 1));

            var spawners = Obj("Spawners", boardObject.transform).transform;
            var gunners = Obj("Gunners", boardObject.transform).transform;
            // Two gunners in the scene, bound view-first (their inspector values wire NextBall and HintBall): one
            // plays while the previous one slides out at a level change.
            BuildGunner("Gunner", gunners, dot);
            BuildGunner("Gunner2", gunners, dot);

            // Added after its children so the ball views inside the gunners are set up first.
            var view = boardObject.AddComponent<BallShoot_GameBoardView>();
            view.Bg1 = bg1;
            view.Bg2 = bg2;
            view.TimerIcon = timerIcon;
            view.Canvas = canvas;
            Set(view, "_BackgroundsParent", backgrounds.transform);
            Set(view, "_SpawnersParent", spawners);
            Set(view, "_GunnersParent", gunners);
            Set(view, "_GunnersViewFirst", true);
            return view;
        }

        static void Wall(string name, Transform parent, string layer, Vector2 position, Vector2 size)
        {
            var wall = Obj(name, parent);
            wall.layer = LayerMask.NameToLayer(layer);
            wall.transform.position = position;
            wall.AddComponent<BoxCollider2D>().size = size;
        }

        /// <summary>Score, progress, hint count and the pause toggle (bound by the game root view).</summary>
        static void BuildHud(Transform game, BallShoot_GameRootView root)
        {
            var hud = Ui("Hud", game, 720, 1280);

            var score = Label("Score", hud, "0");
            score.rectTransform.anchoredPosition = new Vector2(0, 590);
            var scoreTween = score.gameObject.AddComponent<TweenValueText>();
            scoreTween.Key = "TotalScore";
            scoreTween.EventName = "TweenValueTextUpdate";

            var progress = Ui("Progress", hud, 400, 20, 0, 550).gameObject.AddComponent<Image>();
            progress.gameObject.AddComponent<TweenImageFill>().Key = "Progress";

            var hints = Label("Hints", hud, "");
            hints.rectTransform.anchoredPosition = new Vector2(-280, 590);
            var hintBinding = hints.gameObject.AddComponent<TextBindingComponent>();
            hintBinding.PropertyName = "HintCount";
            hintBinding.DisplayFormat = "Hints {0}";

            // The pause toggle is on while the state is Pause: a tap pauses or resumes, and the pause panel (a linked
            // GAuiReactiveToggle) moves in and out with it; while it moves the toggle is busy, and the game root drops
            // pause and resume requests (OnPauseBusy).
            var pause = Button("Pause", hud, "Pause");
            pause.transform.localPosition = new Vector3(300, 590);
            var toggle = pause.gameObject.AddComponent<ReactiveToggleBindingComponent>();
            toggle.PropertyName = "State";
            toggle.Conditon = MyEnumCondition.Match;
            toggle.MatchValue = "Pause";
            toggle.Toggles = new List<ReactiveToggle> { BuildPausePanel(game, root) };
            toggle.Img = pause.GetComponent<Image>();
            toggle.OnSprite = Art("resume");
            toggle.OffSprite = Art("pause");
            toggle.OnEvent = new UnityEvent();
            toggle.OnEvent.AddPersistentListener(() => root.ExecuteGameRoot_Resume());
            toggle.OffEvent = new UnityEvent();
            toggle.OffEvent.AddPersistentListener(() => root.ExecuteGameRoot_Pause());
            root.PauseReactive = toggle;
        }

        /// <summary>The panel shown while the game is paused: Resume, Replay (level mode) and Home.</summary>
        static ReactiveToggle BuildPausePanel(Transform game, BallShoot_GameRootView root)
        {
            var panel = Ui("PausePanel", game, 600, 600);
            panel.gameObject.AddComponent<GAui>();
            Label("Text", panel, "Paused").transform.localPosition = new Vector3(0, 200);
            PopupButton("Resume", panel, 1, "Resume", root.ExecuteGameRoot_Resume);
            root.LevelMode.Add(PopupButton("PauseReplay", panel, 0, "Replay", root.ExecuteGameRoot_Replay).gameObject);
            MainMenuSceneLayout.NavButton("PauseHome", panel, SubScreenState.Home, "Home").transform.localPosition = new Vector3(0, -210);
            return panel.gameObject.AddComponent<GAuiReactiveToggle>();
        }

        /// <summary>A ball: collider on layer "Ball", body (base, pattern, specular), special icon and bomb fire.</summary>
        static BallShoot_BallView BuildBall(string name, Transform parent)
        {
            var go = Obj(name, parent);
            go.layer = LayerMask.NameToLayer("Ball");
            go.AddComponent<CircleCollider2D>().radius = BallRadius;

            var body = Obj("Body", go.transform);
            var baseRender = body.AddComponent<SpriteRenderer>();
            var pattern = Obj("Pattern", body.transform).AddComponent<SpriteRenderer>();
            var specular = Obj("Specular", body.transform).AddComponent<SpriteRenderer>();
            specular.sprite = Art("specular");
            var special = Obj("Special", go.transform).AddComponent<SpriteRenderer>();
            var fire = Obj("Fire", go.transform).AddComponent<Animator>();

            var view = go.AddComponent<BallShoot_BallView>();
            view.BallTransform = body.transform;
            view.BaseRender = baseRender;
            view.PatternRenderer = pattern;
            view.SpecularRenderer = specular;
            view.SpecialRender = special;
            view.FireAnimator = fire;
            view.TimerSprite = Art("timer");
            view.BombSprite = Art("bomb");
            view.RainbowSpining = new BallSpiningSprite { Sprites = new List<Sprite> { Art("rainbow-0"), Art("rainbow-1") } };
            view.BaseSprites = new Sprite[Colours.Length];
            view.PatternSprites = new List<BallSpiningSprite>();
            view.ParticleColors = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(0.6f, 0.2f, 0.8f), new Color(1f, 0.5f, 0f) };
            for (int c = 0; c < Colours.Length; c++)
            {
                view.BaseSprites[c] = Art("ball-" + Colours[c]);
                view.PatternSprites.Add(new BallSpiningSprite { Sprites = new List<Sprite> { Art("pattern-" + Colours[c]) } });
            }
            // Combo pop-ups: a text per chain colour and a value per combo count (0..5).
            view.ComboSprites = new List<BallShootComboSprites>();
            for (int c = 0; c < 3; c++)
            {
                var values = new List<Sprite>();
                for (int v = 0; v < 6; v++) values.Add(Art("combo-x" + (v + 1)));
                view.ComboSprites.Add(new BallShootComboSprites { TextSprite = Art("combo-" + Colours[c]), ValueSprites = values });
            }
            return view;
        }

        static GameObject BuildSpawner(Transform parent)
        {
            var go = Obj("Spawner", parent);
            var hole = Obj("Hole", go.transform).AddComponent<SpriteRenderer>();
            var view = go.AddComponent<BallShoot_SpawnerView>();
            view.HoleRenderer = hole;
            view.HoleSprites = new[] { Art("hole-0"), Art("hole-1"), Art("hole-2"), Art("hole-3") };
            return go;
        }

        static GameObject BuildBackground(Transform parent)
        {
            var go = Ui("Background", parent, 720, 1280);
            var bgParent = Fill(Ui("BgLayerParent", go));
            var middleParent = Fill(Ui("MiddleLayerParent", go));
            var view = go.gameObject.AddComponent<BallShoot_BackgroundView>();
            view.BgLayerParent = bgParent;
            view.MiddleLayerParent = middleParent;
            view.BgLayer = Fill(Ui("BgLayer", bgParent)).gameObject.AddComponent<Image>();
            view.MiddleLayersContainer = Fill(Ui("MiddleLayers", middleParent));
            view.MiddleLayers = new List<Image>();
            return go.gameObject;
        }

        static RectTransform Fill(RectTransform rt)
        {
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            rt.anchoredPosition = Vector2.zero;
            return rt;
        }

        /// <summary>
        /// The gunner: turning gun, current-ball holder, next and hint balls (wired as _NextBall/_HintBall, with their
        /// _View so the view model knows them before they bind), guide line, hand hint (first level) and the bug.
        /// Starts hidden (Display false) until the board takes it for a level.
        /// </summary>
        static BallShoot_GunnerView BuildGunner(string name, Transform parent, GuidLineItem dot)
        {
            var go = Obj(name, parent);
            var shadow = Obj("RotatePointShadow", go.transform);
            var rotate = Obj("RotatePoint", go.transform);
            Obj("Gun", rotate.transform).AddComponent<SpriteRenderer>().sprite = Art("gun");
            var current = Obj("CurrentBall", go.transform);
            var balls = Obj("Balls", go.transform);

            var next = BuildBall("NextBall", go.transform);
            next.transform.localPosition = new Vector3(0.6f, -0.5f, 0);
            next._View = next;
            var hint = BuildBall("HintBall", go.transform);
            hint._View = hint;

            var guide = Obj("GuideLine", go.transform).AddComponent<GuideLine>();
            guide.ItemPrefab = dot;
            guide.Items = new List<GuidLineItem>();
            guide.ItemsParent = Obj("Dots", guide.transform).transform;
            guide.ItemDistance = 0.4f;

            var hand = Obj("HandHint", go.transform);
            hand.transform.localPosition = new Vector3(0.8f, 1.5f, 0);
            hand.AddComponent<SpriteRenderer>().sprite = Art("hand");
            var handAnim = hand.AddComponent<GAui>();
            var bug = Obj("Bug", go.transform).AddComponent<SkeletonAnimation>();
            bug.AnimationName = "idle";

            var view = go.AddComponent<BallShoot_GunnerView>();
            view.RotatePoint = rotate.transform;
            view.RotatePointShadow = shadow.transform;
            view.CurrentBallParent = current.transform;
            view.GuideLine = guide;
            view.HandIntruction = handAnim;
            view.BugAnimation = bug;
            view.radius = BallRadius;
            view.Reflect = true;
            view._NextBall = next;
            view._HintBall = hint;
            view._View = view;
            Set(view, "_BallsParent", balls.transform);
            return view;
        }

        /// <summary>A blank placeholder sprite for art, named for the screen listing.</summary>
        static Sprite Art(string name)
        {
            var sprite = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);
            sprite.name = name;
            return sprite;
        }
    }
}
