// Stand-in for the Unity engine (not rebuilt here): scripts, coroutines and delayed calls.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.coroutines)
				if (c.owner == this && c.methodName == methodName)
					c.done = true;
		}

		/// <summary>
		/// A method name the script lacks is skipped silently when due, unlike Unity, which logs an
		/// error.
		/// </summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, methodName = methodName, at = Time.time + time, rate = repeatRate });
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitFor;
		internal float resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction { }
}
