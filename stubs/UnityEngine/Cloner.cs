// Stand-in for Unity's Instantiate (Unity is not available here): clones a hierarchy with its components; serialized
// fields are copied and references into the cloned hierarchy are remapped to the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	internal static class Cloner {
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly object Skip = new object();

		internal static Object Instantiate (Object original, bool setPose, Vector3 position, Quaternion rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null) {
				var copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			var root = CloneTree(srcGo, null, map, made);
			foreach (var pair in map) {
				var src = pair.Key as Component;
				if (src == null || src is Transform) continue;
				if (src is Behaviour) ((Behaviour)pair.Value).isEnabled = ((Behaviour)src).isEnabled;
				CopyFields(src, pair.Value, map, 0);
			}
			root.name = srcGo.name + "(Clone)";
			root.transform.lpos = setPose ? position : srcGo.transform.position;
			root.transform.lrot = setPose ? rotation : srcGo.transform.rotation;
			foreach (var go in made)
				foreach (var c in go.comps.ToArray()) Engine.Added(c);
			return map[original];
		}

		static GameObject CloneTree (GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made) {
			var go = new GameObject(src.name);
			made.Add(go);
			if (src.transform is RectTransform) go.UseRectTransform();
			go.active = src.active;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			for (int i = 1; i < src.comps.Count; i++)
				if (!src.comps[i].destroyed) map[src.comps[i]] = go.AddRaw(src.comps[i].GetType());
			var t = go.transform;
			t.lpos = src.transform.lpos; t.lrot = src.transform.lrot; t.lscale = src.transform.lscale;
			if (src.transform is RectTransform) CopyFields(src.transform, t, map, 0);
			if (parent != null) { t.par = parent; parent.kids.Add(t); }
			foreach (var k in src.transform.kids.ToArray()) CloneTree(k.gameObject, t, map, made);
			return go;
		}

		static void CopyFields (object src, object dst, Dictionary<Object, Object> map, int depth) {
			foreach (var f in Fields(src.GetType())) {
				object v = Copy(f.GetValue(src), f.FieldType, map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		// Engine types copy all their own state; scripts copy what Unity serializes (public or [SerializeField]).
		static FieldInfo[] Fields (Type type) {
			FieldInfo[] result;
			if (fieldCache.TryGetValue(type, out result)) return result;
			var list = new List<FieldInfo>();
			var engine = typeof(Object).Assembly;
			for (var t = type; t != null && t != typeof(object); t = t.BaseType) {
				if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) break;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (t.Assembly == engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
				}
			}
			result = list.ToArray();
			fieldCache[type] = result;
			return result;
		}

		static object Copy (object v, Type type, Dictionary<Object, Object> map, int depth) {
			// A null field stays null here, whereas Unity's serializer gives a null array, list or
			// serializable class field an empty instance in the clone.
			if (v == null) return null;
			var o = v as Object;
			if (o != null) {
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (v is string || v.GetType().IsValueType) return v;
			// Unity's serializer has a depth limit of 10, but here any value nested deeper than 7
			// levels is not copied.
			if (depth > 7) return Skip;
			// Arrays and lists whose elements are themselves arrays or lists are copied element by
			// element here. Unity's serializer does not copy such nested collections.
			var arr = v as Array;
			if (arr != null) {
				if (arr.Rank != 1) return Skip;
				var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) {
					object e = Copy(arr.GetValue(i), arr.GetType().GetElementType(), map, depth + 1);
					if (e == Skip) return Skip;
					copy.SetValue(e, i);
				}
				return copy;
			}
			var vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(vt);
				foreach (var item in (IList)v) {
					object e = Copy(item, vt.GetGenericArguments()[0], map, depth + 1);
					if (e == Skip) return Skip;
					list.Add(e);
				}
				return list;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(vt)) {
				bool hasCtor = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
				object copy = hasCtor ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}
