// Stand-in for UnityEngine.Behaviour (Unity is not available here): a component that can be enabled or disabled.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}

	}
}
