/*
 * Turns pointer drags into aiming and firing for the ball-shooting gunner. Bind caches the wall
 * layers and their reflection factors and starts the per-frame input loop. It also binds
 * view-model properties that park the current ball at the muzzle, move hint and next balls out of
 * raycasts, and show or reset the hand instruction. While the button is held, GetHintPath traces
 * an aim line that stops at a ball or bounces once off a wall. On release, GetShootingPath builds
 * a wall-only path, the current ball flies along it, and the gunner loads the next ball. Disable
 * hides the aim on turn-off, win, loss or when play stops.
 */
namespace MatchThree
{
	using System;
	using System.Linq;
	using Spine;
	using UniRx;
	using UnityEngine;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using uFrame.Kernel;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using System.Collections.Generic;
	using Spine.Unity;


	public class BallShoot_GunnerView : BallShoot_GunnerViewBase
	{
		/// <summary>
		/// Path length in world units, also used as the farthest reach of the bounce cast in
		/// GetHintPath.
		/// </summary>
		public float LineLength = 10f;
		/// <summary>
		/// Multiplied by the game service's FiringSpeed to give the speed passed to the ball's
		/// Fire.
		/// </summary>
		public float FireSpeed = 0.1f;
		public GAui HandIntruction;
		/// <summary>
		/// Radius of every circle cast, so paths stop where a circle of this size first touches
		/// something.
		/// </summary>
		public float radius;
		public GuideLine GuideLine;
		/// <summary>
		/// Local Euler angles given to each ball parked under CurrentBallParent.
		/// </summary>
		public Vector3 Rotate = new Vector3(0f, 0f, 105f);


		public Transform CurrentBallParent;
		public Transform FiringBallParent;
		public Transform RotatePoint;
		public Transform RotatePointShadow;



		/// <summary>
		/// When false, both path builders stop at the first wall contact with no bounce segment.
		/// </summary>
		public bool Reflect;

		/// <summary>
		/// Wall layers in the order top, right, bottom, left; entry i pairs with _reflections[i].
		/// </summary>
		private int[] _wallLayers;
		/// <summary>
		/// Per-axis sign factors: top and bottom walls flip y with (1, -1), right and left walls
		/// flip x with (-1, 1).
		/// </summary>
		private Vector2[] _reflections;
		private int _ballLayer;
		/// <summary>
		/// Mask of the four wall layers; GetShootingPath casts against it only, so balls in the way
		/// do not shorten the firing path.
		/// </summary>
		private int wallMask;

		private Vector3 _lastMousePos;
		/// <summary>
		/// Set when a press began over a UI Button or Toggle; while set, holding does not aim, and
		/// press and release both reset it.
		/// </summary>
		private bool _hitButton;
		public SkeletonAnimation BugAnimation;

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel(model);
		}


		public void Disable() {
			GuideLine.TurnOff();
			BallShoot_Gunner.HintBall.Active = false;
			BallShoot_Gunner.HintBall.Display = false;
		}

		public override void Bind()
		{
			base.Bind();

			// Gives the view model a reference back to this view.
			BallShoot_Gunner.View = this;
			ViewBindings
				.BindProperty(this, BallShoot_Gunner.DisplayProperty, display => { gameObject.SetActive(display); }, true);
			wallMask = LayerMask.GetMask("Wall_L", "Wall_R", "Wall_B", "Wall_T");
			_ballLayer = LayerMask.NameToLayer("Ball");
			_wallLayers = new[]
			{
				LayerMask.NameToLayer("Wall_T"), LayerMask.NameToLayer("Wall_R"), LayerMask.NameToLayer("Wall_B"),
				LayerMask.NameToLayer("Wall_L")
			};
			_reflections = new[]
			{
				new Vector2(1f, -1f), new Vector2(-1f, 1f), new Vector2(1f, -1f), new Vector2(-1f, 1f)
			};
			// The wall layers and reflections must be cached before this, because the input loop's
			// path builders read them.
			InputHandle();

			BallShoot_Gunner.BS_TurnOff.Subscribe(_ =>
			{
				Disable();
			});

			this.OnEvent<GB_WinCommand>().Subscribe(_ =>
			{
				Disable();
			});

			this.OnEvent<GB_LoseCommand>().Subscribe(_ =>
			{
				Disable();
			});
			
			ViewBindings
				.BindProperty(this, BallShoot_Gunner.IsPlayingProperty, value =>
				{
					if (value == false)
					{
						Disable();
					}
				}, true);
			
			BallShoot_Gunner.BS_GunnerStart.Subscribe(_ => {
			});

			ViewBindings.BindProperty(
				this,
				BallShoot_Gunner.HintBallProperty,
				value => {
					// Hint and next balls go to Ignore Raycast, which circle casts with default
					// layers skip, so aiming passes through them.
					if (value!=null)
					{
						(value.View as BallShoot_BallView).gameObject.layer=LayerMask.NameToLayer("Ignore Raycast");
					}
				},
				true);
			
			ViewBindings.BindProperty(
				this,
				BallShoot_Gunner.NextBallProperty,
				value => {
					if (value!=null)
					{
						(value.View as BallShoot_BallView).gameObject.layer=LayerMask.NameToLayer("Ignore Raycast");
					}
				},
				true);

			ViewBindings.BindProperty(
				this,
				BallShoot_Gunner.CurrentBallProperty,
				value => {
					if (value!=null)
					{
						// Parks the new current ball at the muzzle, runs its spawn command, then
						// sets its specular highlight to -95 minus the rotate point's z angle; a
						// rotate point at 30 degrees gives -125.
						var cbs = (value.View as BallShoot_BallView);
						cbs.transform.SetParent(CurrentBallParent);
						cbs.transform.localPosition = Vector3.zero;
						cbs.transform.localEulerAngles = Rotate;
						
						BallShoot_Gunner.CurrentBall.ExecuteBS_BallSpawn();
						
						var bs = BallShoot_Gunner.CurrentBall.View as BallShoot_BallView;
						var trans = bs.SpecularRenderer.transform;
						trans.localEulerAngles = new Vector3(0f,0f,-95f - RotatePoint.localEulerAngles.z);
					}
				},
				true);

			ViewBindings.BindProperty(
				this,
				BallShoot_Gunner.NextBallProperty,
				value => {
				},
				true);

			
			// CurrentBall is assigned after its binding exists, so that binding parks and spawns
			// the first ball.
			BallShoot_Gunner.CurrentBall = BallShoot_Gunner.GetAnItem(-1);
			
			ViewBindings.BindProperty(
				this,
				BallShoot_Gunner.InstructionProperty,
				value =>
				{
					HandIntruction.gameObject.SetActive(value);
					if (value==false)
					{
						HandIntruction.Reset();
					}
					else
					{
						HandIntruction.MoveIn();
					}
				},
				true
			);
		}

		/// <summary>
		/// Transform of the hint ball's view; HintBall and its view must be set whenever aiming
		/// runs.
		/// </summary>
		private Transform HintTransform
		{
			get { return (BallShoot_Gunner.HintBall.View as BallShoot_BallView).transform; }
		}

		private void InputHandle()
		{
			// Runs every frame, but only while the gunner is playing and active and no popup is
			// open. The press, hold and release checks are independent, so one frame can handle
			// both press and hold.
			this.UpdateAsObservable().Where(_ => BallShoot_Gunner.IsPlaying && BallShoot_Gunner.Active == true && PopupManager.Instance.CurrentPopup==PopupEnum.None).Subscribe(_ =>
			{
				if (Input.GetMouseButtonDown(0))
				{
					_hitButton = false;
					// Each press copies the current ball's color to the hint ball before the UI
					// check below.
					BallShoot_Gunner.HintBall.Color = BallShoot_Gunner.CurrentBall.Color;
					
					PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
					pointerEventData.position = Input.mousePosition;
					List<RaycastResult> results = new List<RaycastResult>();
					// A UI raycast under the pointer finds whether the press landed on a Button or
					// Toggle; if so, the drag is ignored and the bug returns to idle.
					UnityEngine.EventSystems.EventSystem.current.RaycastAll(pointerEventData, results);
					foreach (RaycastResult t in results)
					{
						if (t.gameObject.GetComponent<Button>() || t.gameObject.GetComponent<Toggle>())
						{
							_hitButton = true;
							BugAnimation.AnimationName = "idle";
							break;
						}
					}
				}
				if (Input.GetMouseButton(0) && _hitButton==false)
				{
					// The first held frame of a drag hides the instruction and plays the select
					// sound once.
					if (!BallShoot_Gunner.IsDragging)
					{
						BallShoot_Gunner.IsDragging = true;
						BallShoot_Gunner.Instruction = false;
						MyAudioControllerService.Instance.Play(SoundEnum.ItemSelect);
					}

					var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					if (_lastMousePos!=mousePos)
					{
						// The hint ball first moves to the pointer to set the aim direction, then
						// moves to the end of the traced path.
						HintTransform.position = new Vector3(mousePos.x,mousePos.y,HintTransform.position.z);

						var shootingDirection = (HintTransform.position - transform.position).normalized;
						RotatePoint.localEulerAngles =
							PointExtension.GetEulerAngle(transform.position, HintTransform.position) + new Vector3(0f, 0f, 0f);
						RotatePointShadow.localEulerAngles =
							PointExtension.GetEulerAngle(transform.position, HintTransform.position) + new Vector3(0f, 0f, 0f);
						
						var path = GetHintPath(transform.position, shootingDirection, LineLength);
						if (BallShoot_Gunner.HintBall.Active==false)
						{
							BallShoot_Gunner.HintBall.Active = true;
							BallShoot_Gunner.HintBall.Display = true;
						}
						
						HintTransform.transform.position = path.Last();
						(BallShoot_Gunner.HintBall.View as BallShoot_BallView).PatternRenderer.transform.localEulerAngles =
							PointExtension.GetEulerAngle(transform.position, HintTransform.position) + new Vector3(0f, 0f, 97f);
						
						// The guide line is drawn with the hint ball collider's radius.
						GuideLine.DrawLine(path, (BallShoot_Gunner.HintBall.View as BallShoot_BallView).GetComponent<CircleCollider2D>().radius);
						
						var bs = BallShoot_Gunner.CurrentBall.View as BallShoot_BallView;
						var trans = bs.SpecularRenderer.transform;
						trans.localEulerAngles = new Vector3(0f,0f,-95f - RotatePoint.localEulerAngles.z);
						Debug.Log(shootingDirection);
						
					}
				}

				if (Input.GetMouseButtonUp(0))
				{
					_hitButton = false;
					// Fires only if a drag was under way and the board is ready; otherwise the
					// release just ends the drag and hides the aim.
					if (BallShoot_Gunner.IsDragging && (BallShootGameService.Instance.GameRoot.Board as BallShoot_GameBoardViewModel).IsReadyToFire())
					{
						MyAudioControllerService.Instance.Play(SoundEnum.ItemMove);
						var bs = (BallShoot_Gunner.CurrentBall.View as BallShoot_BallView);
						
						var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						HintTransform.position = new Vector3(mousePos.x,mousePos.y,HintTransform.position.z);

						var shootingDirection = (HintTransform.position - transform.position).normalized;
						// The firing path uses the wall-only cast, so it can differ from the hint
						// path, which stops at balls.
						var path = GetShootingPath(transform.position, shootingDirection, LineLength);
						
						HintTransform.transform.position = path.Last();
						// With the default FireSpeed of 0.1 and a service FiringSpeed of 2, Fire
						// gets 0.2.
						bs.Fire(FireSpeed * BallShootGameService.Instance.FiringSpeed, path);
						
						BugAnimation.AnimationName = "fire";

						// The fire animation plays for 0.7 seconds before returning to idle.
						Observable.Timer(TimeSpan.FromSeconds(0.70f)).Subscribe(_2 => 						
						{
							BugAnimation.AnimationName = "idle";
						});
						
						// The fired ball is stored as FiringBall before the load command replaces
						// the current ball.
						BallShoot_Gunner.FiringBall = bs.BallShoot_Ball;
						BallShoot_Gunner.ExecuteBG_GunnerLoadBall();
					}

					BallShoot_Gunner.IsDragging = false;

					if (BallShoot_Gunner.HintBall.Active)
					{
						BallShoot_Gunner.HintBall.Active = false;
						BallShoot_Gunner.HintBall.Display = false;
					}

					GuideLine.TurnOff();
				}
			});
		}


		private bool HitTheWalls(int hitLayer)
		{
			// Linear scan over the four cached wall layers.
			for (int i = 0; i < _wallLayers.Length; i++)
			{
				if (hitLayer == _wallLayers[i])
				{
					return true;
				}
			}

			return false;
		}

		private Vector2 GetReflection(int hitLayer)
		{
			// Returns the sign factors paired with the matching wall, or (1, 1) for any other
			// layer, which leaves a direction unchanged.
			for (int i = 0; i < _wallLayers.Length; i++)
			{
				if (hitLayer == _wallLayers[i])
				{
					return _reflections[i];
				}
			}

			return Vector2.one;
		}

		/// <summary>
		/// For the hint path of the gunner
		/// </summary>
		public List<Vector3> GetHintPath(Vector3 startPos, Vector3 direction, float length)
		{
			// The path starts with startPos and has two or three points. It ends at a ball
			// contact, at a wall contact plus one bounce segment when Reflect is set, or length
			// along the direction otherwise. The first cast has no distance limit.
			var path = new List<Vector3>();
			path.Add(startPos);
			var hitInfo = Physics2D.CircleCast(startPos, radius, direction);
			if (hitInfo.collider != null)
			{
				var hitLayer = hitInfo.transform.gameObject.layer;

				if (hitLayer == _ballLayer)
				{
					// The cast distance is where the circle's center stops on contact, so the hint
					// ball ends up touching that ball.
					path.Add(startPos + direction * hitInfo.distance);
				}
				else if (HitTheWalls(hitLayer))
				{
					var dest = startPos + direction * hitInfo.distance;

					path.Add(dest);
					if (Reflect)
					{
						// For example, a direction of (0.6, 0.8) hitting Wall_R becomes (-0.6,
						// 0.8).
						var shootingDirectionInverse = new Vector3(direction.x * GetReflection(hitLayer).x,
							direction.y * GetReflection(hitLayer).y);
						// The bounce cast starts touching the wall it just hit, so that wall's
						// layer is excluded to keep the cast from stopping at distance zero; like
						// the first cast, it skips the Ignore Raycast layer.
						var invertedMask = Physics2D.DefaultRaycastLayers & ~(1 << hitLayer);
						var innerHitInfo = Physics2D.CircleCast(dest, radius, shootingDirectionInverse, LineLength,
							invertedMask);

						if (innerHitInfo.collider != null)
						{
							// The bounce segment ends at the next contact within LineLength, or
							// runs length further when nothing is hit.
							path.Add(dest + shootingDirectionInverse * innerHitInfo.distance);
						}
						else
						{
							path.Add(dest + shootingDirectionInverse * length);
						}
					}
				}
				else
				{
					path.Add(startPos + direction * length);
				}
			}
			else
			{
				path.Add(startPos + direction * length);
			}

			return path;
		}

		/// <summary>
		/// For ball shooting path
		/// </summary>
		public List<Vector3> GetShootingPath(Vector3 startPos, Vector3 direction, float length)
		{
			var path = new List<Vector3>();
			path.Add(startPos);
			// The cast reaches at most length and sees only walls, so the path ends at the first
			// wall, with one full-length reflected segment when Reflect is set, or length along
			// the direction.
			var hitInfo = Physics2D.CircleCast(startPos, radius, direction,length, wallMask);			
			
			if (hitInfo.collider != null)
			{
				var hitLayer = hitInfo.transform.gameObject.layer;
				var dest = startPos + direction * hitInfo.distance;
				path.Add(dest);
				if (Reflect)
				{
					if (HitTheWalls(hitLayer))
					{
						var shootingDirectionInverse = new Vector3(direction.x * GetReflection(hitLayer).x,
							direction.y * GetReflection(hitLayer).y);
						path.Add(dest + shootingDirectionInverse * length);
					}
				}
			}
			else
			{
				path.Add(startPos + direction * length);
			}

			return path;
		}
		public override ViewBase BallsCreateView(ViewModel viewModel) {
			var view = this.InstantiateView(viewModel);
			// Each ball view created for the gunner starts on Ignore Raycast, so the aim casts
			// pass through it.
			view.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			return view;
		}

		public override void BallsAdded(ViewBase view) {
		}
		
		public override void BallsRemoved(ViewBase view) {
			
		}
	}
}
