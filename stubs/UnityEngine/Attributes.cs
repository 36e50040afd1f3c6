// Stand-in for Unity's inspector attributes (Unity is not available here); [SerializeField] makes Instantiate copy a private field.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
