/*
 * A pooled stair actor that registers its id, type, block, animation and shooting data. During
 * setup it gathers its child blocks and records each block's starting local position for the
 * appear and shoot behaviors.
 */
using UnityEngine;
using System.Collections.Generic;

using Homebrew;

namespace Cellar
{
	public class ActorStair : Actor, IPoolable
	{
		public DataStairId stairId;
		public DataStairType stairType;
		public DataBlockPositions blockPositions;
		public DataStairsAnimation stairsAnimation;
		public DataStairShoot stairShoot;

		public ActorStair()
		{ }

		protected override void SetupBehaviors()
		{
			Add<BehaviorStairAppear>(true);
			Add<BehaviorStairShoot>(true);
		}

		protected override void SetupData()
		{
			Add(stairId);
			Add(stairType);
			Add(blockPositions);
			Add(stairsAnimation);
			Add(stairShoot);

			// GetComponentsInChildren returns this object's own transform first, so RemoveAt(0)
			// leaves only the descendants as blocks.
			Transform[] all = GetComponentsInChildren<Transform>();

			blockPositions.cubes = new List<Transform>(all);
			blockPositions.cubes.RemoveAt(0);

			blockPositions.startPos = new List<Vector3>(blockPositions.cubes.Count);

			// startPos uses the same index order as cubes, so startPos[i] is the original local
			// position of cubes[i].
			for (int i = 0; i < blockPositions.cubes.Count; i++)
			{
				blockPositions.startPos.Add(blockPositions.cubes[i].localPosition);
			}
		}
	}
}
