/*
 * Abstract base for level systems: it keeps the current, previous and next levels in P properties
 * and subscribes OnCurrentLevelChanged to the current one, so subclasses such as
 * EndlessLevelSystem recompute the neighbours there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using UniRx;

namespace MatchThree {
	public abstract class LevelSystemBase {
		public P<uFrameLevel> CurrentLevelProperty = new P<uFrameLevel>();
		public P<uFrameLevel> PreviousLevelProperty = new P<uFrameLevel>();
		public P<uFrameLevel> NextLevelProperty = new P<uFrameLevel>();

		public List<CategoryGroup> CategoryGroups;

		public uFrameLevel CurrentLevel {
			get { return CurrentLevelProperty.Value; }
			set { CurrentLevelProperty.Value = value; }
		}

		public uFrameLevel PreviousLevel {
			get { return PreviousLevelProperty.Value; }
			set { PreviousLevelProperty.Value = value; }
		}

		public uFrameLevel NextLevel {
			get { return NextLevelProperty.Value; }
			set { NextLevelProperty.Value = value; }
		}

		/// <summary>
		/// A null list is ignored and CategoryGroups stays null; EndlessLevelSystem.Init then logs
		/// a message and indexes no categories.
		/// </summary>
		public LevelSystemBase(List<CategoryGroup> categoryGroups) {
			if (categoryGroups != null) {
				CategoryGroups = categoryGroups;
			}

			// Subscribing here ties OnCurrentLevelChanged to every assignment of CurrentLevel.
			CurrentLevelProperty.Subscribe(OnCurrentLevelChanged);
		}

		public abstract void Init();
		public abstract void OnCurrentLevelChanged(uFrameLevel uFrameLevel);
		public abstract bool SetCurrentLevel(int groupId, int categoryId, int levelId);
		public abstract bool SetCurrentLevel(LevelDirection levelDirection);
	}
}
