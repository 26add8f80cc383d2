// Stand-in for the game engine: Object.Instantiate. A game object is copied with its whole tree and the
// serialized fields of its components (public or [SerializeField] fields of serializable types); references to
// objects inside the copied tree point at the copies, references outside stay as they are. Also the empty lists and
// arrays that a loaded scene object's unset saved fields hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly sEngine = typeof(Object).Assembly;

		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Pose? pose)
		{
			if ((object)original == null || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");

			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component comp) srcGo = comp.m_GameObject;
			if (srcGo == null) return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject dst = CloneTree(srcGo, null, map, pairs);
			dst.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
				if (!(p.Key is Transform)) CopyFields(p.Key, p.Value, p.Key.GetType(), map, 0);

			Transform t = dst.m_Transform;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
				if (pose.HasValue) { t.position = pose.Value.position; t.rotation = pose.Value.rotation; }
				else if (worldSpace)
				{
					t.position = srcGo.m_Transform.position;
					t.rotation = srcGo.m_Transform.rotation;
				}
			}
			else if (pose.HasValue)
			{
				t.localPosition = pose.Value.position;
				t.localRotation = pose.Value.rotation;
			}
			else
			{
				t.localPosition = srcGo.m_Transform.position;
				t.localRotation = srcGo.m_Transform.rotation;
			}

			bool inScene = parent == null || parent.m_GameObject.m_InScene;
			World.SetInScene(dst, inScene);
			if (dst.activeInHierarchy) World.OnActiveInHierarchyChanged(dst, true);

			return original is GameObject ? dst : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.isStatic = src.isStatic;
			dst.hideFlags = src.hideFlags;
			Transform st = src.m_Transform, dt = dst.m_Transform;
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			if (parent != null)
			{
				dt.m_Parent = parent;
				parent.m_Children.Add(dt);
			}
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = dst;
				if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in st.m_Children)
				if (!child.m_Destroyed) CloneTree(child.m_GameObject, dt, map, pairs);
			return dst;
		}

		static Object CloneAsset(Object original)
		{
			Object copy;
			if (original is ScriptableObject)
			{
				copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, original.GetType(), new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
			}
			else
			{
				// Other assets get a shallow MemberwiseClone in this stub, so reference fields
				// such as arrays stay shared with the original, unlike the independent copy Unity
				// makes.
				copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.NewInstanceId();
			}
			copy.m_Destroyed = false;
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Gives a component's saved list and array fields that are null an empty value, as a loaded scene object has.
		internal static void EmptySavedCollections(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != sEngine; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(kFields))
				{
					if (f.IsLiteral || !IsSerialized(f) || f.GetValue(c) != null) continue;
					if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		// Copies the fields declared from type down to the engine's own base classes.
		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
			{
				bool engineType = t.Assembly == sEngine;
				foreach (FieldInfo f in t.GetFields(kFields))
				{
					if (f.IsLiteral) continue;
					if (!engineType && !IsSerialized(f)) continue;
					object v = f.GetValue(src);
					f.SetValue(dst, CloneValue(v, f.FieldType, map, depth, engineType));
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsNotSerialized) return false;
			// Backing fields of auto-properties count as saved here even without an attribute,
			// while Unity ignores properties unless their backing field is marked [field:
			// SerializeField].
			bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField), true)
				|| (f.Name.EndsWith(">k__BackingField") && f.IsDefined(typeof(CompilerGeneratedAttribute), false));
			return marked && IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.Assembly == sEngine && t.IsValueType) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType || t == typeof(object)) return false;
			return t.IsSerializable || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CloneValue(object v, Type declared, Dictionary<object, object> map, int depth, bool shallowObjects)
		{
			// A null stays null in this stub, while Unity's serializer puts a new instance into a
			// null field of a serializable class type.
			if (v == null) return null;
			if (v is Object o)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (v is Array arr)
			{
				if (arr.Rank != 1) return v;
				Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(CloneValue(arr.GetValue(i), t.GetElementType(), map, depth + 1, shallowObjects), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object e in (IList)v) list.Add(CloneValue(e, et, map, depth + 1, shallowObjects));
				return list;
			}
			if (shallowObjects || depth >= 7 || !IsSerializableType(t) || t.IsGenericType) return shallowObjects ? v : null;
			object nv;
			try { nv = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { nv = RuntimeHelpers.GetUninitializedObject(t); }
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
			{
				foreach (FieldInfo f in bt.GetFields(kFields))
				{
					if (f.IsLiteral || !IsSerialized(f)) continue;
					f.SetValue(nv, CloneValue(f.GetValue(v), f.FieldType, map, depth + 1, false));
				}
			}
			return nv;
		}
	}
}
