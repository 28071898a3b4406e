// Stand-in for the signal library (StrangeIoC): Signal and Signal<T>, plus the namespaces the scripts import.
using System;
using System.Collections.Generic;

// Imported by the scripts but unused; an empty namespace does not reach the assembly, so each holds a placeholder.
namespace strange.extensions.injector { internal class Placeholder { } }
namespace strange.extensions.mediation.impl { internal class Placeholder { } }
namespace strange.examples.asyncronous { internal class Placeholder { } }

namespace strange.extensions.signal.impl
{
	// Listeners run in the order added (each at most once per list); once-listeners are dropped before they run,
	// so one that re-adds itself stays for the next Dispatch. RemoveListener drops a delegate from both lists.
	public class Signal
	{
		List<Action> mListeners = new List<Action>(), mOnce = new List<Action>();

		public void AddListener(Action aCallback) { if (!mListeners.Contains(aCallback)) mListeners.Add(aCallback); }
		public void AddOnce(Action aCallback) { if (!mOnce.Contains(aCallback)) mOnce.Add(aCallback); }
		public void RemoveListener(Action aCallback) { mListeners.Remove(aCallback); mOnce.Remove(aCallback); }

		public void Dispatch()
		{
			Action[] once = mOnce.ToArray();
			mOnce.Clear();
			foreach (Action a in mListeners.ToArray()) a();
			foreach (Action a in once) a();
		}
	}

	public class Signal<T>
	{
		List<Action<T>> mListeners = new List<Action<T>>(), mOnce = new List<Action<T>>();

		public void AddListener(Action<T> aCallback) { if (!mListeners.Contains(aCallback)) mListeners.Add(aCallback); }
		public void AddOnce(Action<T> aCallback) { if (!mOnce.Contains(aCallback)) mOnce.Add(aCallback); }
		public void RemoveListener(Action<T> aCallback) { mListeners.Remove(aCallback); mOnce.Remove(aCallback); }

		public void Dispatch(T aValue)
		{
			Action<T>[] once = mOnce.ToArray();
			mOnce.Clear();
			foreach (Action<T> a in mListeners.ToArray()) a(aValue);
			foreach (Action<T> a in once) a(aValue);
		}
	}
}
