// The start: does the engine's part and no more. It creates the GameEntry object, its inspector fields
// set from the arguments (name=value, a bare name meaning true, e.g. playLocal), pumps the engine
// stand-in's frame loop and stops after the frames or seconds it is given (frames=N or seconds=S).
// Run from the repository root; the data folders default to the shipped ones (ENGINE_* settings override them).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int frames = 0;
		float seconds = 20f;
		if (Environment.GetEnvironmentVariable("ENGINE_DATA_PATH") == null)
			EngineLoop.DataPath = "data";
		if (Environment.GetEnvironmentVariable("ENGINE_RESOURCES_PATH") == null)
			EngineLoop.ResourcesPath = "data/Resources";
		if (Environment.GetEnvironmentVariable("ENGINE_PERSISTENT_DATA_PATH") == null)
			EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "SanGuoClient");
		EngineLoop.RealTime = true;
		EngineLoop.Spawn<GameEntry>("GameEntry", g =>
		{
			foreach (string arg in args)
			{
				int eq = arg.IndexOf('=');
				string name = eq < 0 ? arg : arg.Substring(0, eq);
				string value = eq < 0 ? "true" : arg.Substring(eq + 1);
				if (name == "frames") { frames = int.Parse(value); continue; }
				if (name == "seconds") { seconds = float.Parse(value); continue; }
				FieldInfo field = typeof(GameEntry).GetField(name, BindingFlags.Public | BindingFlags.Instance);
				if (field == null) { Console.Error.WriteLine("GameEntry has no field " + name); continue; }
				field.SetValue(g, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType));
			}
		});
		if (frames > 0) EngineLoop.RunFrames(frames);
		else EngineLoop.RunSeconds(seconds);
		EngineLoop.Shutdown();
		return 0;
	}
}
