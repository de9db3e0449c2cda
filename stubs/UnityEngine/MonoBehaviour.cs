// Stand-in for the Unity 4 engine (UnityEngine): MonoBehaviour, the base of the scripts; Invoke and coroutines by
// method name or enumerator, run by the frame loop of StandIn.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Scheduler.Invoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Scheduler.invokes.RemoveAll(i => (object)i.owner == this); }
		public void CancelInvoke(string methodName) { Scheduler.invokes.RemoveAll(i => (object)i.owner == this && i.name == methodName); }
		public bool IsInvoking(string methodName) { return Scheduler.invokes.Exists(i => (object)i.owner == this && i.name == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			return Scheduler.Start(this, (IEnumerator)StandIn.Method(GetType(), methodName).Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) { Scheduler.Stop(c => (object)c.owner == this && c.name == methodName); }
		public void StopAllCoroutines() { Scheduler.Stop(c => (object)c.owner == this); }
	}
}
