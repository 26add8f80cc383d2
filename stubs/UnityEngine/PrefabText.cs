// Stand-in for the game engine: prefabs kept as text, since the engine's own prefab files cannot be read here.
// A ".prefab" file under the resources folder (or in an asset bundle folder) lists a tree of game objects,
// one per line, indented by two spaces (or a tab) per level, each followed by its components:
//
//   # comment
//   UIRoot layer=5
//     + UIRoot manualHeight=640
//     Camera
//       + Camera orthographic=true
//       Anchor active=false
//
// A scene file (see SceneManager) is the same with several unindented trees.
// A game object line is its name then optional active=, tag= and layer= settings. A component line starts
// with "+", then the component's class name, then field or property settings name=value (numbers, true/false,
// enum names, text, vectors or colors written as 1,2,3, arrays of numbers as 1,2,3 and of vectors as 1:2;3:4; a list of plain objects,
// such as an atlas's sprites, as items split by ';', each its public fields in order split by ':'; an empty value
// gives an empty array or list, as the engine keeps a saved one). A value with spaces is written in double quotes.
// A value "@Path/To/Child" refers to another game object of the same tree, by its path from the tree's root
// ("@" alone is the root): the field gets that game object, or its component of the field's type; an array
// or list field takes several, "@A,@B". References are resolved once the whole file is built. A list of
// callbacks (NGUI's EventDelegate: a target and a method name) takes "@Path#Method", the behaviour of that
// object that has the method.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	internal static class PrefabText
	{
		internal static GameObject Read(string file)
		{
			List<GameObject> roots = ReadAll(file);
			return roots.Count > 0 ? roots[0] : null;
		}

		/// <summary>Every top-level tree of the file (a scene file may hold several; a prefab holds one).</summary>
		internal static List<GameObject> ReadAll(string file)
		{
			List<GameObject> roots = new List<GameObject>();
			GameObject root = null;
			List<GameObject> stack = new List<GameObject>();
			GameObject current = null;
			int lineNo = 0;
			List<Action> links = new List<Action>();
			foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
			{
				lineNo++;
				string line = raw.TrimEnd();
				string trimmed = line.TrimStart();
				if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
				List<string> words = Split(trimmed);
				if (words[0] == "+")
				{
					if (current == null || words.Count < 2) { Debug.LogWarning(file + ":" + lineNo + ": component outside a game object"); continue; }
					AddComponent(current, root, words, file, lineNo, links);
					continue;
				}
				int depth = Depth(line);
				if (depth == 0) root = null;
				if (root == null)
				{
					if (depth != 0) { Debug.LogWarning(file + ":" + lineNo + ": the first game object must not be indented"); depth = 0; }
				}
				else if (depth > stack.Count)
				{
					Debug.LogWarning(file + ":" + lineNo + ": bad indentation");
					depth = Mathf.Clamp(depth, 1, stack.Count);
				}
				GameObject go = GameObject.CreateAsset(words[0]);
				for (int i = 1; i < words.Count; i++)
				{
					int eq = words[i].IndexOf('=');
					if (eq <= 0) continue;
					string key = words[i].Substring(0, eq), value = words[i].Substring(eq + 1);
					if (key == "active") go.m_ActiveSelf = value != "false" && value != "0";
					else if (key == "tag") go.tag = value;
					else if (key == "layer") go.layer = int.TryParse(value, out int l) ? l : LayerMask.NameToLayer(value);
				}
				if (root == null) { root = go; roots.Add(go); }
				else
				{
					Transform parent = stack[depth - 1].transform;
					go.transform.m_Parent = parent;
					parent.m_Children.Add(go.transform);
				}
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
				current = go;
			}
			foreach (Action link in links) link();
			return roots;
		}

		static int Depth(string line)
		{
			int spaces = 0;
			foreach (char c in line)
			{
				if (c == ' ') spaces++;
				else if (c == '\t') spaces += 2;
				else break;
			}
			return spaces / 2;
		}

		static List<string> Split(string s)
		{
			List<string> r = new List<string>();
			StringBuilder cur = new StringBuilder();
			bool quoted = false;
			foreach (char c in s)
			{
				if (c == '"') { quoted = !quoted; continue; }
				if (char.IsWhiteSpace(c) && !quoted)
				{
					if (cur.Length > 0) { r.Add(cur.ToString()); cur.Clear(); }
					continue;
				}
				cur.Append(c);
			}
			if (cur.Length > 0) r.Add(cur.ToString());
			return r;
		}

		static void AddComponent(GameObject go, GameObject root, List<string> words, string file, int lineNo, List<Action> links)
		{
			Type type = Messages.FindType(words[1]);
			if (type == null) { Debug.LogWarning(file + ":" + lineNo + ": no component class " + words[1]); return; }
			Component c = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
			if (c == null) return;
			for (int i = 2; i < words.Count; i++)
			{
				int eq = words[i].IndexOf('=');
				if (eq <= 0) continue;
				string name = words[i].Substring(0, eq), value = words[i].Substring(eq + 1);
				if (value.StartsWith("@"))
				{
					links.Add(delegate
					{
						string[] paths = value.Split(',');
						if (value.Contains("#"))
						{
							if (!SetCalls(c, name, root, paths)) Debug.LogWarning(file + ":" + lineNo + ": cannot set " + type.Name + "." + name + " to " + value);
							return;
						}
						GameObject[] linked = new GameObject[paths.Length];
						for (int k = 0; k < paths.Length; k++)
						{
							Transform t = paths[k] == "@" ? root.transform : root.transform.Find(paths[k].Substring(1));
							if (t != null) linked[k] = t.gameObject;
						}
						if (Array.IndexOf(linked, null) >= 0 || !Set(c, name, linked)) Debug.LogWarning(file + ":" + lineNo + ": cannot link " + type.Name + "." + name + " to " + value);
					});
					continue;
				}
				if (!Set(c, name, value)) Debug.LogWarning(file + ":" + lineNo + ": cannot set " + type.Name + "." + name);
			}
		}

		static bool SetCalls(Component c, string name, GameObject root, string[] paths)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = c.GetType().GetField(name, flags);
			if (f == null || !typeof(System.Collections.IList).IsAssignableFrom(f.FieldType)) return false;
			System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
			Type item = f.FieldType.GetGenericArguments()[0];
			foreach (string path in paths)
			{
				string[] parts = path.Split('#');
				Transform at = parts[0] == "@" ? root.transform : root.transform.Find(parts[0].Substring(1));
				MonoBehaviour target = at == null ? null : Array.Find(at.GetComponents<MonoBehaviour>(), b => b.GetType().GetMethod(parts[1], flags, null, Type.EmptyTypes, null) != null);
				if (target == null) return false;
				object call = Activator.CreateInstance(item);
				item.GetProperty("target").SetValue(call, target);
				item.GetProperty("methodName").SetValue(call, parts[1]);
				list.Add(call);
			}
			f.SetValue(c, list);
			return true;
		}

		static bool Set(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
				{
					p.SetValue(target, Convert(value, p.PropertyType));
					return true;
				}
				FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(target, Convert(value, f.FieldType));
					return true;
				}
			}
			return false;
		}

		static float F(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

		static object Convert(object given, Type type)
		{
			GameObject[] linked = given as GameObject[];
			if (linked != null && type.IsArray)
			{
				Array arr = Array.CreateInstance(type.GetElementType(), linked.Length);
				for (int i = 0; i < linked.Length; i++) arr.SetValue(Convert(new[] { linked[i] }, type.GetElementType()), i);
				return arr;
			}
			if (linked != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (GameObject g in linked) list.Add(Convert(new[] { g }, type.GetGenericArguments()[0]));
				return list;
			}
			if (linked != null) return type == typeof(GameObject) ? linked[0] : (object)linked[0].GetComponent(type);
			string value = (string)given;
			if (type == typeof(string)) return value;
			if (type.IsEnum) return Enum.Parse(type, value, true);
			Type item = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
			if (value.Length == 0 && type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (value.Length == 0 && item != null) return Activator.CreateInstance(type);
			if (item != null && item.IsClass && item != typeof(string) && !typeof(Object).IsAssignableFrom(item))
			{
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
				FieldInfo[] fields = item.GetFields(BindingFlags.Instance | BindingFlags.Public);
				foreach (string entry in value.Split(';'))
				{
					object o = Activator.CreateInstance(item);
					string[] values = entry.Split(':');
					for (int i = 0; i < values.Length && i < fields.Length; i++) fields[i].SetValue(o, Convert(values[i], fields[i].FieldType));
					list.Add(o);
				}
				return list;
			}
			if (type.IsArray && value.IndexOf(';') >= 0)
			{
				string[] vectors = value.Split(';');
				Array items = Array.CreateInstance(type.GetElementType(), vectors.Length);
				for (int i = 0; i < vectors.Length; i++) items.SetValue(Convert(vectors[i].Replace(':', ','), type.GetElementType()), i);
				return items;
			}
			string[] parts = value.Split(',');
			if (type.IsArray)
			{
				Array items = Array.CreateInstance(type.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++) items.SetValue(Convert(parts[i], type.GetElementType()), i);
				return items;
			}
			if (type == typeof(Vector2)) return new Vector2(F(parts[0]), F(parts[1]));
			if (type == typeof(Vector3)) return new Vector3(F(parts[0]), F(parts[1]), parts.Length > 2 ? F(parts[2]) : 0f);
			if (type == typeof(Vector4)) return new Vector4(F(parts[0]), F(parts[1]), F(parts[2]), F(parts[3]));
			if (type == typeof(Quaternion)) return Quaternion.Euler(F(parts[0]), F(parts[1]), F(parts[2]));
			if (type == typeof(Color)) return new Color(F(parts[0]), F(parts[1]), F(parts[2]), parts.Length > 3 ? F(parts[3]) : 1f);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
