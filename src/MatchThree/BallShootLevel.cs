/*
 * Serializable level data for the ball game: a speed factor, spawners that each hold a ball color
 * list and a path, and a gunner position. Clone copies spawners and balls into new objects but
 * shares each Path. CloneAsRandom does the same and then sets every spawner's ball list to null.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
	[Serializable]
	public class BallShootLevel : LevelBase
	{
		public float BallSpeed = 1;
		public List<BallShoot_Spawnner> Spawners = new List<BallShoot_Spawnner>();
		public Vector3 GunnerPosition;
		public override LevelBase Clone()
		{
			// GunnerPosition is not among the copied values, so the clone holds the default zero
			// vector.
			return new BallShootLevel()
			{
				BallSpeed = this.BallSpeed,
				Spawners = Spawners.Select(x=>x.Clone()).ToList(),
				TimeLimit = TimeLimit,
				TargetScore = TargetScore,
			};
		}

		public LevelBase CloneAsRandom()
		{
			var r = new BallShootLevel()
			{
				BallSpeed = this.BallSpeed,
				Spawners = Spawners.Select(x => x.Clone()).ToList(),
				TimeLimit = TimeLimit,
				TargetScore = TargetScore,
			};
            foreach (var ballShootSpawnner in r.Spawners)
            {
                ballShootSpawnner.Balls = null;
            }
		    return r;
		}

	    public static BallShootLevel GetRandomLevel(int levelId)
	    {
	        // Returns a level with a target of 100 and no spawners, whatever levelId is.
	        return new BallShootLevel()
	        {
                TargetScore = 100
	        };
	    }
	}

    [Serializable]
	public class BallShoot_Spawnner
	{
	    public int InitBall;
		public List<BallShoot_Ball> Balls = new List<BallShoot_Ball>();
		public BeizureCurvePath Path;

		public BallShoot_Spawnner Clone()
		{
			return new BallShoot_Spawnner()
			{
				Path = Path,
				Balls = Balls == null ? null : Balls.Select(x=>x.Clone()).ToList(),
                InitBall = InitBall
			};
		}

	}

	[Serializable]
	public class BallShoot_Ball
	{
		public int Color;
	    public BallShoot_Ball Clone()
	    {
	        return new BallShoot_Ball() {Color = Color};
	    }

	    public static BallShoot_Ball Random()
	    {
	        // Range with int bounds excludes the top, so the color is 0, 1 or 2.
	        return new BallShoot_Ball() {Color = UnityEngine.Random.Range(0, 3)};
	    }
	}
}
