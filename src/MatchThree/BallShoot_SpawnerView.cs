/*
 * Drives the spawner's visuals from its view model: the path's spawner animation plays idle only
 * while playing and is cleared otherwise, and hole openness picks the hole sprite.
 */
namespace MatchThree
{
	using System;
	using UniRx;
	using UnityEngine;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using uFrame.Kernel;

	public class BallShoot_SpawnerView : BallShoot_SpawnerViewBase
	{
		public Transform PathParent;
		public SpriteRenderer HoleRenderer;
		public Sprite[] HoleSprites;
		private Transform _map;

		private BallShoot_SpawnerViewModel viewModel
		{
			get { return BallShoot_Spawner; }
		}

		protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
		}

		public override void Bind() {
			base.Bind();

			ViewBindings.BindProperty(this, viewModel.IsPlayingProperty, value =>
			{
				if (viewModel.Path!=null && viewModel.Path.SpawnerAnim!=null)
				{
					if (value)
					{
						viewModel.Path.SpawnerAnim.AnimationName = "idle";	
					}
					else
					{
						viewModel.Path.SpawnerAnim.AnimationName = string.Empty;
					}
				}
			}, true);
			
			// Repeats the idle-or-cleared choice when the path changes, so a new path's animation
			// matches the current play state.
			ViewBindings.BindProperty(this, viewModel.PathProperty, value =>
			{
				if (viewModel.Path!=null && viewModel.Path.SpawnerAnim!=null)
				{
					if (viewModel.IsPlaying)
					{
						viewModel.Path.SpawnerAnim.AnimationName = "idle";	
					}
					else
					{
						viewModel.Path.SpawnerAnim.AnimationName = string.Empty;
					}
				}
				
			}, true);

			ViewBindings.BindProperty(this, viewModel.HoleOpenessProperty, value =>
			{
				// Openness is split into HoleSprites.Length+1 equal steps, and a step of zero or
				// past the sprite count hides the hole. With 3 sprites the step is 0.25: 0.6 gives
				// step 2 and shows sprite 1, while 0.2 and 1.0 both hide the hole.
				var interval=(1/(float)(HoleSprites.Length+1));
				var mul = Mathf.FloorToInt(value / interval);
				if (mul > HoleSprites.Length || mul<=0)
				{
					HoleRenderer.gameObject.SetActive(false);
				}
				else
				{
					HoleRenderer.gameObject.SetActive(true);
					HoleRenderer.sprite = HoleSprites[mul-1];	
				}
			}, true);
			
			viewModel.BS_SpawnPrepareMap.Subscribe(data =>
			{
			});
		}
	}
}
