// Does the host's part: asks the plug-in for its families and action, draws each station, then builds.
using DrawMethod_Tunnel;
using Mrx;

var (names, action) = new DrawMethod_SD_BZ_EC_N___SD_BZ_EC_W_IV().DrawMethod();
Console.WriteLine(string.Join(" ", names));
var s = new Dictionary<string, string> { ["族名"] = args[0] };
var ids = new List<ulong>();
foreach (var station in args.Skip(1))
{
  var v = station.Split(',').Select(double.Parse).ToArray();
  action(s, new() { ["x"] = v[0], ["y"] = v[1], ["z"] = v[2], ["北偏角"] = v[3] }, ids);
}
action(s, new(), ids);
foreach (var id in ids)
{
  var e = CCreateObject.Table[id];
  string range(Func<Point, double> f) => $"{e.points.Min(f):F2}..{e.points.Max(f):F2}";
  Console.WriteLine(e.points.Length == 0 ? $"{id} {made(e)}"
    : $"{id} {e.kind} {e.points.Length} points x {range(p => p.x)} y {range(p => p.y)} z {range(p => p.z)} {string.Join(" ", e.xdata)}");
}

// A solid shows what it was made from, down to the outlines' ids.
string made(Entity e) => $"{e.kind} of " + string.Join(",",
  e.from.Select(f => CCreateObject.Table[f].from.Length == 0 ? $"{f}" : $"({made(CCreateObject.Table[f])})"));
