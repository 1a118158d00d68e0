/*
 * Wraps delegates so that the wrapper holds the target object only weakly. Each helper stores the
 * target in a WeakReference and keeps the method of the first delegate in the invocation list. It
 * invokes that method by reflection only while the target is alive, doing nothing or returning
 * default once the target is collected. WeakRefHelper<T> is a typed wrapper over one weak
 * reference.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Talvador.Core
{
	public class WeakRefHelper<T>
	{
		private readonly WeakReference _wr;

		public WeakRefHelper(T target)
		{
			_wr = new WeakReference(target);
		}

		public T Target
		{
			// Returns null for reference types once the target has been collected.
			get { return (T) _wr.Target; }
		}
	}

	public static class WeakRefHelper
	{
		public static Action MakeWeakAction(Action action)
		{
			// For a static method action.Target is null, so the returned action never invokes
			// anything.
			var weakReference = new WeakReference(action.Target);
			// Only the first delegate of a multicast action is kept; later ones are dropped.
			var method = action.GetInvocationList().FirstOrDefault().GetMethodInfo();
			return () =>
			{
				var target = weakReference.Target;
				if (target != null)
				{
					method.Invoke(target, null);
				}
			};
		}

		public static Action<T> MakeWeakAction<T>(Action<T> action)
		{
			var weakReference = new WeakReference(action.Target);
			var method = action.GetInvocationList().FirstOrDefault().GetMethodInfo();
			return t =>
			{
				var target = weakReference.Target;
				if (target != null)
				{
					// Reflection Invoke wraps exceptions thrown by the method in
					// TargetInvocationException.
					method.Invoke(target, new object[] {t});
				}
			};
		}

		public static Func<K, V> MakeWeakAction<K, V>(Func<K, V> action)
		{
			var weakReference = new WeakReference(action.Target);
			var method = action.GetInvocationList().FirstOrDefault().GetMethodInfo();
			return k =>
			{
				var target = weakReference.Target;
				if (target != null)
				{
					Object o = method.Invoke(target, new object[] { k });
					return (V)o;
				}
				else
				{
					// The collected case returns default(V), e.g. null or 0.
					return default(V);
				}
					
			};
		}

		/// <summary>
		/// Returns a weak event handler.
		/// Use this statically/or in contexts where you don't
		/// need to deregister at any time
		/// </summary>
		public static EventHandler MakeWeakHandler(Action action)
		{
			var weakReference = new WeakReference(action.Target);
			var method = action.GetInvocationList().FirstOrDefault().GetMethodInfo();
			// Sender and event args are ignored because the wrapped method takes none.
			return (sender, e) =>
			{
				var target = weakReference.Target;
				if (target != null)
				{
					method.Invoke(target, null);
				}
			};
		}

		/// <summary>
		/// Return weak event handler based on the
		/// passed-in event handler
		/// </summary>
		public static EventHandler MakeWeakHandler(EventHandler eh)
		{
			var weakReference = new WeakReference(eh.Target);
			var method = eh.GetInvocationList().FirstOrDefault().GetMethodInfo();
			return (sender, e) =>
			{
				var target = weakReference.Target;
				if (target != null)
				{
					// Forwards the original sender and args to the wrapped handler's method.
					method.Invoke(target, new object[] { sender, e });
				}
			};
		}
	}
}
