/*
 * Checks the tunnel plug-in against the in-memory table. One station yields an outer and an inner
 * outline centred on the station, turned by its angle, with the outer one tagged with that angle.
 * An empty station afterwards lofts each outline series and subtracts inner from outer. Tests read
 * ids from their own lists rather than expecting fixed numbers, because the static table only
 * grows.
 */
using DrawMethod_Tunnel;
using Mrx;
using Xunit;

// One class: the CAD stand-in's table is shared.
public class TunnelTests
{
  readonly Dictionary<string, string> s = new() { ["族名"] = "SD_BZ_EC_N---SD_BZ_EC_W_IV" };
  readonly Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action =
    new DrawMethod_SD_BZ_EC_N___SD_BZ_EC_W_IV().DrawMethod().Item2;

  static Dictionary<string, double> Station(double y) => new() { ["x"] = 10, ["y"] = y, ["z"] = 5, ["北偏角"] = 90 };

  [Fact]
  public void DrawsSectionAtStation()
  {
    var ids = new List<ulong>();
    this.action(this.s, Station(20), ids);
    var outer = CCreateObject.Table[ids[0]].points;
    var inner = CCreateObject.Table[ids[1]].points;
    Assert.Equal(12.2, inner.Max(p => p.z), 1);
    // The outer floor lies 0.45 below the inner one; only the inner crown height is pinned, to one
    // decimal.
    Assert.Equal(inner.Min(p => p.z) - 0.45, outer.Min(p => p.z), 6);
    // Turned by 90 degrees, the section's width lies along y.
    foreach (var p in new[] { outer, inner })
    {
      Assert.Equal(10, (p.Min(n => n.x) + p.Max(n => n.x)) / 2, 6);
      Assert.Equal(20, (p.Min(n => n.y) + p.Max(n => n.y)) / 2, 6);
      Assert.True(p.Max(n => n.y) - p.Min(n => n.y) > 10);
    }
    Assert.Equal("90", CCreateObject.Table[ids[0]].xdata["北偏角"]);
    Assert.Empty(CCreateObject.Table[ids[1]].xdata);
  }

  [Fact]
  public void BuildsLiningFromSections()
  {
    var ids = new List<ulong>();
    this.action(this.s, Station(0), ids);
    this.action(this.s, Station(30), ids);
    // The empty dictionary makes the plug-in build: entries 0 and 2 are outer outlines, and 1 and
    // 3 are inner ones.
    this.action(this.s, new(), ids);
    var lining = CCreateObject.Table[ids[^1]];
    Assert.Equal("subtract", lining.kind);
    Assert.Equal(new[] { ids[0], ids[2] }, CCreateObject.Table[lining.from[0]].from);
    Assert.Equal(new[] { ids[1], ids[3] }, CCreateObject.Table[lining.from[1]].from);
  }
}
