/*
 * Runs the board's two full-screen backgrounds as a pair: one is shown while the other waits
 * below. On GB_Init the level's spawner paths are built into the waiting background, then
 * ChangeMap slides or snaps it into view and swaps the two references. Bind sets up that starting
 * layout, passes the timer icon position to the balls, and counts down SlowTime each frame to
 * switch the service's slow mode while the board is playing. The other members create child views,
 * trigger special balls, or lay out test paths and backgrounds.
 */
namespace MatchThree
{
    using DG.Tweening;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;

    public class BallShoot_GameBoardView : BallShoot_GameBoardViewBase {
        public RectTransform TimerIcon;
        public RectTransform Bg1;
        public RectTransform Bg2;
        /// <summary>
        /// _currentBg is the one on screen and _nextBg receives the next map; they are swapped at
        /// the end of every ChangeMap.
        /// </summary>
        private RectTransform _currentBg;
        private RectTransform _nextBg;

        public Sprite TestBgSprite1;
        public Sprite TestBgSprite2;
        public BeizureCurvePath TestPath1;
        public BeizureCurvePath TestPath2;
        public RectTransform TestBgParent;
        public Transform TestPathParent;

        private UnityEngine.UI.Image _currentTestBg;
        public Canvas Canvas;
        private BeizureCurvePath _currentTestPath;



        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public void CreateRainbow(){
            ExecuteBS_CreateSpecialBall(BallSpecial.Rainbow);
        }

        /// <summary>
        /// True during the 1 s slide of a non-instant ChangeMap, and cleared when the incoming
        /// background finishes moving.
        /// </summary>
        public static bool IsPreparingMap { get; set; }

        /// <summary>
        /// Instant mode only moves the current background one height up, out of view. Otherwise the
        /// next one is placed one height below, and both rise by that height over 1 s; with height
        /// 1920, the next starts at -1920 and both move up 1920. Either way the references are
        /// swapped afterwards.
        /// </summary>
        public void ChangeMap(bool instant)
        {
            if(instant)
            {
                _nextBg.FitParent();
                _currentBg.FitParent();
			    var height = _nextBg.rect.size.y;
                _currentBg.anchoredPosition = new Vector2(0f, height);
            }
            else
            {
                IsPreparingMap = true;
                _currentBg.FitParent();
                _nextBg.FitParent();
                var height = _nextBg.rect.size.y;
                _nextBg.anchoredPosition = new Vector2(0f, -height);
                _currentBg.DOLocalMoveY(_currentBg.transform.localPosition.y + height, 1f);
                _nextBg.DOLocalMoveY(_nextBg.transform.localPosition.y + height, 1f).OnComplete(() => { IsPreparingMap = false; });
            }
            var previousBg = _currentBg;
            _currentBg = _nextBg;
            _nextBg = previousBg;
        }

        /// <summary>
        /// Clears old paths from the waiting background. Then, for each level spawner, it clones
        /// the path under that background, takes an item from the board, assigns the path and tells
        /// it to prepare the map. ChangeMap brings the filled background into view, instantly when
        /// the main menu's current screen is MenuScreenViewModel.
        /// </summary>
        public void GB_InitHandler(GB_InitCommand data)
        {
            var board = BallShoot_GameBoard;
            // A null save only resets the board: there is no map to build.
            if (data.Argument == null) return;
                var level = data.Argument.Level as BallShootLevel;
                _nextBg.transform.DeleteAllChildren();
                for(int i = 0; i < level.Spawners.Count; i++)
                {
                    var go = Instantiate(level.Spawners[i].Path);
                    
                    _nextBg.FitParent();
                    // Passing true keeps the clone's world position while reparenting.
                    go.transform.SetParent(_nextBg.transform, true);
                    var spawner = board.GetAnItem();
                    spawner.Path = go;
                    spawner.ExecuteBS_SpawnPrepareMap(level.Spawners[i]);
                }
                ChangeMap(MainMenuService.Instance.MainMenuRoot.CurrentScreenType == typeof(MenuScreenViewModel));
        }

            
        public override void Bind() {
            base.Bind();
            //Add any binding logic you want to execute after binding here.
            var height = Bg2.rect.size.y;
            Bg1.FitParent();
            Bg2.FitParent();
            Bg2.anchoredPosition = new Vector2(0f, -height);
            _currentBg = Bg1;
            _nextBg = Bg2;

            

             BallShoot_GameBoard.GB_Init.Subscribe(GB_InitHandler);


            // Runs only while IsPlaying, so the countdown pauses otherwise. A positive SlowTime
            // keeps SlowSpeed on and drops by frame time, so 3 gives about three seconds of play;
            // at 0 or below SlowSpeed turns off. The flag is only written when it changes.
            this.UpdateAsObservable().Where(x => BallShoot_GameBoard.IsPlaying)
                .Subscribe(_ => {
                    if(BallShoot_GameBoard.SlowTime > 0f)
                    {
                        if(!BallShootGameService.Instance.SlowSpeed)
                        {
                            BallShootGameService.Instance.SlowSpeed = true;
                        }
                        BallShoot_GameBoard.SlowTime -= Time.deltaTime;
                    }
                    else 
                    {
                        if(BallShootGameService.Instance.SlowSpeed)
                        {
                            BallShootGameService.Instance.SlowSpeed = false;
                        }
                    }
                });

                // Hands this icon's world position to every ball through the static field.
                BallShoot_BallView.TimerIconFrom = TimerIcon.position;
            BallShoot_GameBoard.GB_Init.Subscribe(data => {
                if(data.Argument != null)
                {
                    var level = data.Argument.Level as BallShootLevel;
                }
            });
            BallShoot_GameBoard.GB_DoHint.Subscribe(_ => {
            });
        }

        public override uFrame.MVVM.ViewBase SpawnersCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        public override void SpawnersAdded(ViewBase view)
        {
        }

        public override void SpawnersRemoved(ViewBase view)
        {
        }

        public void CreateSpecial(){
            // The int overload of Random.Range excludes its upper bound, so this returns 0 or 1,
            // giving Bomb and Timer an even chance.
            ExecuteBS_CreateSpecialBall(Random.Range(0,2) == 1 ? BallSpecial.Bomb : BallSpecial.Timer);
        }


        public override uFrame.MVVM.ViewBase GunnersCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        public override void GunnersAdded(ViewBase view)
        {
        }

        public override void GunnersRemoved(ViewBase view)
        {
        }

        public override uFrame.MVVM.ViewBase BackgroundsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        public override void BackgroundsAdded(ViewBase view)
        {
        }

        public override void BackgroundsRemoved(ViewBase view)
        {
        }

        /// <summary>
        /// The first call creates TestPath1 and a background from TestBgSprite1. Later calls slide
        /// the current ones up one screen over 1 s, hide them when done, and create replacements,
        /// with the path cloned from the current one.
        /// </summary>
        public void TestPath()
        {
            if(_currentTestPath == null)
            {
                _currentTestPath = Instantiate(TestPath1);
                _currentTestPath.transform.SetParent(TestPathParent, true);
            }
            else
            {
                // The old object is held in temp so the callback hides it, not the replacement
                // assigned just after.
                var temp = _currentTestPath;
                temp.gameObject.transform.MoveScreen(new Vector2(0f, 1f), 1f, Camera.main, () => temp.gameObject.SetActive(false));
                _currentTestPath = Instantiate(_currentTestPath);
                _currentTestPath.transform.SetParent(TestPathParent, true);
            }

            if(_currentTestBg == null)
            {
                _currentTestBg = TestBgSprite1.SpawnImg(TestBgParent, "Bg", true);
            }
            else
            {
                var temp = _currentTestBg;
                _currentTestBg.rectTransform.MoveScreen(new Vector2(0f, 1f), 1f, Canvas, () => temp.gameObject.SetActive(false));
                _currentTestBg = TestBgSprite1.SpawnImg(TestBgParent, "Bg", true);
            }
        }
    }
}
