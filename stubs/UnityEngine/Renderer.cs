// Stand-in for UnityEngine.Renderer (Unity is not available here): holds the render settings the code sets.
using UnityEngine.Rendering;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		public Material[] sharedMaterials = new Material[0];
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public bool receiveShadows = true;
		public bool useLightProbes = true;
		public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;

		/// <summary>
		/// Unlike Unity, neither getter makes per-renderer material copies, so edits through them
		/// change the shared materials.
		/// </summary>
		public Material material {
			get { return sharedMaterial; }
			set { sharedMaterial = value; sharedMaterials = new[] { value }; }
		}
		public Material[] materials {
			get { return (Material[])sharedMaterials.Clone(); }
			set { sharedMaterials = (Material[])value.Clone(); sharedMaterial = value.Length > 0 ? value[0] : null; }
		}
	}
}
