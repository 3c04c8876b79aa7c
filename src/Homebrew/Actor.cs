using System;
using System.Collections.Generic;
using System.Reflection;

namespace Homebrew
{
	/// <summary>
	/// An entity made of data, one object per class, and behaviours, with its own signals.
	/// </summary>
	public abstract class Actor : MonoCached
	{
		public ProcessingSignals signals = new ProcessingSignals();
		public Time time;

		private readonly Dictionary<Type, IData> data = new Dictionary<Type, IData>();
		private readonly List<ActorBehavior> behaviors = new List<ActorBehavior>();

		/// <summary>
		/// Data first, then behaviours, then the actor itself joins its signals, so its behaviours
		/// handle each local signal before it does.
		/// </summary>
		protected override void OnAwake()
		{
			time = Time.Default;
			SetupData();
			SetupBehaviors();
			signals.Add(this);
		}

		protected override void HandleEnable()
		{
			ProcessingEntities.Default.Add(this);
		}

		protected override void HandleDisable()
		{
			ProcessingEntities.Default.Remove(this);
		}

		protected override void OnBeforeDestroy()
		{
			foreach (ActorBehavior behavior in behaviors)
			{
				signals.Remove(behavior);
				ProcessingUpdate.Default.Remove(behavior);
				behavior.Dispose();
			}

			behaviors.Clear();
			signals.Remove(this);
		}

		protected abstract void SetupData();

		protected abstract void SetupBehaviors();

		public void Add(IData component)
		{
			data[component.GetType()] = component;
		}

		public T Get<T>() where T : class, IData
		{
			IData component;
			data.TryGetValue(typeof(T), out component);
			return component as T;
		}

		internal bool Has(Type type)
		{
			return data.ContainsKey(type);
		}

		/// <summary>
		/// Makes the behaviour, fills its [Bind] fields with this actor's data of each field's
		/// class and sets it up; an enabled one joins the signals and the fixed ticks.
		/// </summary>
		protected T Add<T>(bool enabled) where T : ActorBehavior, new()
		{
			T behavior = new T();
			IData component;

			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsDefined(typeof(BindAttribute), false) && data.TryGetValue(field.FieldType, out component))
				{
					field.SetValue(behavior, component);
				}
			}

			behavior.Setup(this);
			behaviors.Add(behavior);

			if (enabled)
			{
				signals.Add(behavior);
				ProcessingUpdate.Default.Add(behavior);
			}

			return behavior;
		}

		/// <summary>
		/// A poolable actor goes back to its pool; any other is destroyed.
		/// </summary>
		public void HandleDestroyGO()
		{
			if (this is IPoolable)
			{
				Toolbox.Get<ProcessingGoPool>().Despawn(gameObject);
			}
			else
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// IPoolable's member for the actors that are: passed on to each poolable behaviour.
		/// </summary>
		public void Spawn(bool arg)
		{
			if (arg)
			{
				OnSpawn();
			}
			else
			{
				OnDespawn();
			}

			foreach (ActorBehavior behavior in behaviors)
			{
				IPoolable poolable = behavior as IPoolable;
				if (poolable != null) poolable.Spawn(arg);
			}
		}

		protected virtual void OnSpawn()
		{
		}

		protected virtual void OnDespawn()
		{
		}
	}
}
