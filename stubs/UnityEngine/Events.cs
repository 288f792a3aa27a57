// Stand-in for the Unity engine: UnityEngine.Events UnityEvent and UnityAction.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[System.Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
}
