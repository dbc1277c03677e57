/*
 * Creates LeaderBoardRoot view models and keeps a registry of the live ones in an injected view
 * model manager. Both the manager and a single LeaderBoardRoot instance are injected under the
 * same "LeaderBoardRoot" key. Initialize registers each view model with the manager, and
 * DisposingViewModel unregisters it, so the manager's contents follow the view model lifecycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using UniRx;

namespace MatchThree
{
	using uFrame;

	
	public class LeaderBoardRootControllerBase : Controller {
		
		private IViewModelManager _LeaderBoardRootViewModelManager;
		
		private LeaderBoardRootViewModel _LeaderBoardRoot;
		
		[Inject("LeaderBoardRoot")]
		public IViewModelManager LeaderBoardRootViewModelManager {
			get {
				return _LeaderBoardRootViewModelManager;
				}
			set {
				_LeaderBoardRootViewModelManager = value;
				}
		}
		
		[Inject("LeaderBoardRoot")]
		public LeaderBoardRootViewModel LeaderBoardRoot {
			get {
				return _LeaderBoardRoot;
				}
			set {
				_LeaderBoardRoot = value;
				}
		}
		
		public IEnumerable<LeaderBoardRootViewModel> LeaderBoardRootViewModels {
			get {
				// Filters the manager's contents by type, so the result is only as complete as the
				// Add calls in InitializeLeaderBoardRoot and the Remove calls in
				// DisposingViewModel.
				return LeaderBoardRootViewModelManager.OfType<LeaderBoardRootViewModel>();
				}
		}
		
		public override void Setup() {
			base.Setup();
			}
		
		public override void Initialize(ViewModel viewModel) {
			base.Initialize(viewModel);
			// The cast throws InvalidCastException if a view model of any other type is passed to
			// this controller.
			InitializeLeaderBoardRoot((LeaderBoardRootViewModel)viewModel);
			}
		
		public virtual LeaderBoardRootViewModel CreateLeaderBoardRoot() {
			return (LeaderBoardRootViewModel)this.Create(Guid.NewGuid().ToString());
			}
		
		public override ViewModel CreateEmpty() {
			return new LeaderBoardRootViewModel(this.EventAggregator);
			}
		
		public virtual void InitializeLeaderBoardRoot(LeaderBoardRootViewModel viewModel) {
			LeaderBoardRootViewModelManager.Add(viewModel);
			}
		
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			LeaderBoardRootViewModelManager.Remove(viewModel);
			}
	}
}
