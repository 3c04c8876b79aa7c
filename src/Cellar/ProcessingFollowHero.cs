/*
 * Each tick, keeps registered transforms at a fixed offset from the object named hero. A
 * follower's offset is captured when it is added, so its position at Add time defines the gap, and
 * OnAwake must have found the hero before any Add call. Followers are keyed by name, so adding a
 * second object with the same name replaces the first.
 */
using Homebrew;
using System.Collections.Generic;
using UnityEngine;

namespace Cellar
{
	/// <summary>
	/// Processing with next actors who follow hero with delay:
	/// camera, world UI
	/// </summary>
	public class ProcessingFollowHero : ProcessingBase, ITick, IAwake
	{
		Transform hero;
		/// <summary>
		/// Both dictionaries share keys: each Add writes and each Remove deletes the same name in
		/// both.
		/// </summary>
		Dictionary<string, Transform> followers = new Dictionary<string, Transform>();
		Dictionary<string, Vector3> followerDifs = new Dictionary<string, Vector3>();

		public void OnAwake()
		{
			hero = GameObject.Find("hero").transform;
		}

		public ProcessingFollowHero Add(string name)
		{
			var go = GameObject.Find(name);
			if (go == null)
			{
				Debug.LogError("Not found object with name " + name);
				return this;
			}
			followers[name] = go.transform;
			followerDifs[name] = go.transform.position - hero.position;
			return this;
		}

		public ProcessingFollowHero Add(Transform go)
		{
			followers[go.name] = go;
			followerDifs[go.name] = go.transform.position - hero.position;
			return this;
		}

		public ProcessingFollowHero Remove(string name)
		{
			followers.Remove(name);
			followerDifs.Remove(name);
			return this;
		}

		public void Tick()
		{
			var enumer = followers.Keys.GetEnumerator();
			while(enumer.MoveNext())
			{
				var name = enumer.Current;
				// Position is written directly, so each follower snaps to hero plus offset every
				// tick.
				followers[name].position = hero.position + followerDifs[name];
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			hero = null;
			followers.Clear();
			followerDifs.Clear();
		}
	}
}
