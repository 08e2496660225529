// Stand-in for Unity's UI, which is not here.
namespace UnityEngine.Events {
	public delegate void UnityAction();
	public class UnityEvent {
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.UI { public class Button : Component { public Events.UnityEvent onClick = new(); } }

namespace UnityEngine.EventSystems { }
