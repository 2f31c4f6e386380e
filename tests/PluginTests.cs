/*
 * Drives the plug-in through the stub hooks and checks two things: frog set-up rates only the
 * template it appends, at 0.5 danger, and a frog latching onto a chunk near a wall leaves one
 * explosion, 75 sparks that stay off the wall's side, and a dead frog.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Watcher;
using Xunit;

public class PluginTests
{
	// As the host: load the plug-in, then mod set-up twice.
	static PluginTests()
	{
		var world = new RainWorld();
		new ExplodingFrogs.Plugin();
		world.OnModsInit();
		world.OnModsInit();
	}

	[Fact]
	public void FrogSetUpRatesOnlyTheAppendedTemplate()
	{
		var templates = new List<CreatureTemplate> { new CreatureTemplate() };
		StaticWorld.InitFrog(templates, new CreatureTemplate());
		Assert.Equal(new[] { 0f, 0.5f }, templates.Select(t => t.dangerousToPlayer));
	}

	[Fact]
	public void LatchingFrogExplodesOnceAtTheChunkAwayFromTheWall()
	{
		var room = new Room { solid = p => p.x >= 200f };
		var frog = new Frog { room = room };
		var pos = new Vector2(190f, 300f);
		frog.Attach(new BodyChunk { pos = pos }, false);
		var blast = Assert.Single(room.objects.OfType<Explosion>());
		Assert.Equal(new object[] { frog, pos, frog }, new[] { blast.args[1], blast.args[2], blast.args[9] });
		var sparks = room.objects.OfType<Spark>().Select(s => (Vector2)s.args[0] - pos).ToList();
		Assert.Equal(75, sparks.Count);
		// Each spark flies along its debris direction d, open 20 units out: d.x < |d| / 2.
		Assert.All(sparks, d => Assert.True(d.x < 0 || 3 * d.x * d.x < d.y * d.y));
		Assert.True(frog.dead);
	}
}
