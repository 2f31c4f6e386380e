/*
 * Makes frogs explode when they attach to something and marks the frog creature template as
 * moderately dangerous to the player. Both game hooks are registered once, during mod
 * initialization, and IsInit keeps them from being registered twice if that step runs again. On
 * each attach, the original behaviour runs first. The frog's room then receives soot, an
 * explosion, lights, spikes, a shockwave, sparks, smoke, screen shake, sounds and noise, and the
 * frog dies.
 */
using BepInEx;
using System;
using System.Collections.Generic;
using RWCustom;
using Watcher;

namespace ExplodingFrogs
{
	[BepInPlugin("valrira.nitrofrogs", "Explosive Frogs", "1.0.0")]
	public class Plugin : BaseUnityPlugin
	{
		public bool IsInit;

		private void OnEnable()
		{
			// Only the mod-init hook is attached here; the frog hooks wait until the game's own
			// mod initialization has finished.
			On.RainWorld.OnModsInit += RainWorld_OnModsInit;
		}

		private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
		{
			orig(self);

            try
            {
                if (!IsInit)
                {
                    On.Watcher.Frog.Attach += Frog_Attach;
                    On.StaticWorld.InitFrog += StaticWorld_InitFrog;
                    IsInit = true;
                }

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // Rethrowing after logging lets the failure still reach the caller.
                throw;
            }
        }



        private void StaticWorld_InitFrog(On.StaticWorld.orig_InitFrog orig, List<CreatureTemplate> tempCreatureTemplates, CreatureTemplate frogTemplate)
		{
			orig(tempCreatureTemplates, frogTemplate);
			// This relies on orig having appended the frog template last. For example, if the list
			// held 10 templates and orig added one, index 10 is the frog's.
			tempCreatureTemplates[tempCreatureTemplates.Count - 1].dangerousToPlayer = 0.5f;
		}

		private void Frog_Attach(On.Watcher.Frog.orig_Attach orig, Frog self, BodyChunk chunk, bool suckFood)
		{
			Custom.Log(new string[] { "BOOM" });
			orig(self, chunk, suckFood);

			var room = self.room;
			var pos = self.firstChunk.pos;

			room.AddObject(new SootMark(room, pos, 80f, true));
			room.AddObject(new Explosion(room, self, pos, 7, 350f, 26.2f, 2f, 280f, 0.35f, self, 0.7f, 160f, 1f));
			room.AddObject(new Explosion.ExplosionLight(pos, 280f, 1f, 7, UnityEngine.Color.white));
			room.AddObject(new Explosion.ExplosionLight(pos, 230f, 1f, 3, UnityEngine.Color.white));
			room.AddObject(new ExplosionSpikes(room, pos, 14, 30f, 9f, 7f, 170f, UnityEngine.Color.white));
			room.AddObject(new ShockWave(pos, 430f, 0.045f, 5, false));
			// The 25 directions each first check a point 20 units out. If that point is solid, the
			// direction flips when the opposite side is open, otherwise a fresh random one is
			// drawn unchecked.
			for (int i = 0; i < 25; i++)
			{
				UnityEngine.Vector2 a = Custom.RNV();
				if (room.GetTile(pos + a * 20f).Solid)
				{
					if (!room.GetTile(pos - a * 20f).Solid)
					{
						a *= -1f;
					}
					else
					{
						a = Custom.RNV();
					}
				}
				// Three sparks per direction give 75 sparks in all.
				for (int j = 0; j < 3; j++)
				{
					room.AddObject(new Spark(pos + a * UnityEngine.Mathf.Lerp(30f, 60f, UnityEngine.Random.value), a * UnityEngine.Mathf.Lerp(7f, 38f, UnityEngine.Random.value) + Custom.RNV() * 20f * UnityEngine.Random.value, UnityEngine.Color.Lerp(UnityEngine.Color.white, UnityEngine.Color.white, UnityEngine.Random.value), null, 11, 28));
				}
				room.AddObject(new Explosion.FlashingSmoke(pos + a * 40f * UnityEngine.Random.value, a * UnityEngine.Mathf.Lerp(4f, 20f, UnityEngine.Mathf.Pow(UnityEngine.Random.value, 2f)), 1f + 0.05f * UnityEngine.Random.value, UnityEngine.Color.white, UnityEngine.Color.white, UnityEngine.Random.Range(3, 11)));
			}
			room.ScreenMovement(pos, default(UnityEngine.Vector2), 1.3f);
			room.PlaySound(SoundID.Bomb_Explode, self.firstChunk);
			room.PlaySound(WatcherEnums.WatcherSoundID.Frog_Aggressive_Croak, self.firstChunk.pos, 0.9f, 0.6f);
			room.PlaySound(WatcherEnums.WatcherSoundID.Frog_Aggressive_Croak, self.firstChunk.pos, 0.3f, 0.5f);
			room.InGameNoise(new Noise.InGameNoise(pos, 9000f, self, 1f));

			self.Die();
		}
	}
}
