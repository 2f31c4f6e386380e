#:project ../src/ExplodingFrogs.csproj
// Plays the host's part: loads the plug-in, runs mod and frog set-up, then for each argument X
// a frog latches onto a chunk at (X, 300) in a room solid from x = 200 on.
using UnityEngine;
using Watcher;

var world = new RainWorld();
new ExplodingFrogs.Plugin();
world.OnModsInit();
world.OnModsInit();
var template = new CreatureTemplate();
StaticWorld.InitFrog(new(), template);
Console.WriteLine($"frog dangerousToPlayer: {template.dangerousToPlayer}");
foreach (var x in args)
{
	var room = new Room { solid = p => p.x >= 200f };
	var frog = new Frog { room = room };
	frog.Attach(new BodyChunk { pos = new Vector2(float.Parse(x), 300f) }, false);
	var counts = room.objects.GroupBy(o => o.GetType().Name).Select(g => $"{g.Count()} {g.Key}");
	Console.WriteLine($"{x}: frog dead {frog.dead}; {string.Join(", ", counts)}");
}
