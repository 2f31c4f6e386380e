// Plain stand-ins for the mod loader, the engine and the game.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
	public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }

	public class Log { public void LogError(object data) => Console.Error.WriteLine(data); }

	public class BaseUnityPlugin
	{
		protected Log Logger = new();

		// Unity enables a component once added.
		public BaseUnityPlugin() => GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
	}
}

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	// No renderer here, so colours keep nothing.
	public struct Color
	{
		public static Color white;
		public static Color Lerp(Color a, Color b, float t) => a;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * t;
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public static class Random
	{
		static System.Random random = new();
		public static float value => (float)random.NextDouble();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}

namespace RWCustom
{
	public static class Custom
	{
		public static void Log(string[] words) => Console.WriteLine(string.Join(" ", words));

		public static Vector2 RNV()
		{
			double angle = UnityEngine.Random.value * 2 * Math.PI;
			return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
		}
	}
}

// A game method passes its own work to its hook as orig, or runs it alone.
public class RainWorld
{
	public void OnModsInit() => (On.RainWorld.OnModsInit ?? ((orig, self) => orig(self)))(self => { }, this);
}

public class CreatureTemplate { public float dangerousToPlayer; }

public static class StaticWorld
{
	public static void InitFrog(List<CreatureTemplate> templates, CreatureTemplate frog) =>
		(On.StaticWorld.InitFrog ?? ((orig, list, t) => orig(list, t)))((list, t) => list.Add(t), templates, frog);
}

public class BodyChunk { public Vector2 pos; }

public class Room
{
	public List<object> objects = new();
	public Predicate<Vector2> solid = pos => false;
	public void AddObject(object obj) => objects.Add(obj);
	public Tile GetTile(Vector2 pos) => new Tile { Solid = solid(pos) };
	public void ScreenMovement(Vector2? pos, Vector2 bump, float shake) { }
	/// <summary>
	/// The sound is stored in objects so it can be counted, where the game would play it.
	/// </summary>
	public void PlaySound(SoundID sound, BodyChunk chunk) => objects.Add(sound);
	public void PlaySound(SoundID sound, Vector2 pos, float volume, float pitch) => objects.Add(sound);
	public void InGameNoise(Noise.InGameNoise noise) => objects.Add(noise);

	public class Tile { public bool Solid; }
}

public class SoundID { public static SoundID Bomb_Explode = new SoundID(); }

public class Effect(object[] args)
{
	public object[] args = args;
}

public class Noise { public class InGameNoise(params object[] args) : Effect(args); }

public class SootMark(params object[] args) : Effect(args);
public class ExplosionSpikes(params object[] args) : Effect(args);
public class ShockWave(params object[] args) : Effect(args);
public class Spark(params object[] args) : Effect(args);

public class Explosion(params object[] args) : Effect(args)
{
	public class ExplosionLight(params object[] args) : Effect(args);
	public class FlashingSmoke(params object[] args) : Effect(args);
}

namespace Watcher
{
	public class Frog
	{
		public Room room;
		public BodyChunk firstChunk = new();
		public bool dead;

		public void Attach(BodyChunk chunk, bool suckFood) =>
			(On.Watcher.Frog.Attach ?? ((orig, self, c, s) => orig(self, c, s)))((self, c, s) => self.firstChunk.pos = c.pos, this, chunk, suckFood);

		public void Die() => dead = true;
	}

	public static class WatcherEnums
	{
		public static class WatcherSoundID { public static SoundID Frog_Aggressive_Croak = new SoundID(); }
	}
}

// The game's generated hooks.
namespace On
{
	public static class RainWorld
	{
		public delegate void orig_OnModsInit(global::RainWorld self);
		/// <summary>
		/// Every hook added here with += runs, and each one gets the game's own method as orig. The
		/// game's generated On hooks chain instead: each hook's orig calls the hook added before
		/// it.
		/// </summary>
		public static Action<orig_OnModsInit, global::RainWorld> OnModsInit;
	}

	public static class StaticWorld
	{
		public delegate void orig_InitFrog(List<CreatureTemplate> templates, CreatureTemplate frog);
		public static Action<orig_InitFrog, List<CreatureTemplate>, CreatureTemplate> InitFrog;
	}

	namespace Watcher
	{
		public static class Frog
		{
			public delegate void orig_Attach(global::Watcher.Frog self, BodyChunk chunk, bool suckFood);
			public static Action<orig_Attach, global::Watcher.Frog, BodyChunk, bool> Attach;
		}
	}
}
