/*
 * Builds a tunnel cross-section as two closed polylines: an inner profile and one offset outward
 * by echd. Each profile is four tangent arcs read from the family's config, traced on one side and
 * then mirrored across the axis. The two outlines are rotated by 北偏角, moved to the insertion
 * point, and tagged with the input data. Both ids are handed back through tempIds. With no numeric
 * input, it hands off to BuildTunnel instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx;
using Mrx.Plugin;

namespace DrawMethod_Tunnel
{
  public class DrawMethod_SD_BZ_EC_N___SD_BZ_EC_W_IV : IDrawMethod
  {
    public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
    {
      // Both family names map to the same builder, 작성.
      return (new[] { "SD_BZ_EC_N---SD_BZ_EC_W_IV", "SD_BZ_EC_N---SD_BZ_EC_W_VJQ" },
        this.작성);
    }

    void 작성(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
    {
      // An empty numeric dictionary means there is no placement data, so BuildTunnel takes over
      // using the same tempIds list.
      if (d.Count() == 0)
      {
        BuildTunnelExtension.BuildTunnel(this, tempIds);
        return;
      }

      var 참조 = this.config(s["族名"]);

      var O1x = 참조.d["O1x"];
      var O1y = 참조.d["O1y"];
      var r1 = 참조.d["r1"];
      var A1 = 참조.d["A1"];
      var rad1 = A1 / 180 * Math.PI;
      var r2 = 참조.d["r2"];
      var A2 = 참조.d["A2"];
      var rad2 = A2 / 180 * Math.PI;
      var r3 = 참조.d["r3"];
      var A3 = 참조.d["A3"];
      var rad3 = A3 / 180 * Math.PI;
      var r4 = 참조.d["r4"];

      // The crown arc takes whatever angle is left of a full turn, e.g. A1=120, A2=30, A3=30 gives
      // rad4 = 360−120−60−60 = 120 degrees.
      var rad4 = 2 * Math.PI - rad1 - 2 * rad2 - 2 * rad3;

      // Each next arc centre is moved along the shared boundary direction by the difference of
      // radii, so neighbouring arcs meet tangentially.
      var x = Math.Sin(0.5 * rad1) * (r1 - r2) + O1x;
      var y = Math.Cos(0.5 * rad1) * (r1 - r2) + O1y;

      var x1 = Math.Sin(0.5 * rad1 + rad2) * (r2 - r3) + x;
      var y1 = Math.Cos(0.5 * rad1 + rad2) * (r2 - r3) + y;

      var x2 = 참조.d["O4x"];
      var y2 = Math.Cos(0.5 * rad1 + rad2 + rad3) * (r3 - r4) + y1;

      var echd = 참조.d["echd"];
      var step = 참조.d["step"];

      var x0 = d["x"];
      var y0 = d["y"];
      var z0 = d["z"];
      var 北偏角 = d["北偏角"];
      var 下平面 = new List<Point>();
      var 上平面 = new List<Point>();
      // Stepping by step/r keeps the arc length between points near step, e.g. step=0.1, r4=5
      // gives 0.02 rad.
      for (var rad = 0.0; rad <= 0.5 * rad4; rad += step / r4)
      {
        下平面.Add(new Point(-(echd + r4) * Math.Sin(rad) - x2, 0, -(echd + r4) * Math.Cos(rad) + y2));
        上平面.Add(new Point(-r4 * Math.Sin(rad) - x2, 0, -r4 * Math.Cos(rad) + y2));
      }


      for (var rad = 0.5 * rad4; rad <= 0.5 * rad4 + rad3; rad += step / r3)
      {
        下平面.Add(new Point(-(echd + r3) * Math.Sin(rad) - x1, 0, -(echd + r3) * Math.Cos(rad) + y1));
        上平面.Add(new Point(-r3 * Math.Sin(rad) - x1, 0, -r3 * Math.Cos(rad) + y1));
      }

      for (var rad = 0.5 * rad4 + rad3; rad <= 0.5 * rad4 + rad3 + rad2; rad += step / r2)
      {
        下平面.Add(new Point(-(echd + r2) * Math.Sin(rad) - x, 0, -(echd + r2) * Math.Cos(rad) + y));
        上平面.Add(new Point(-r2 * Math.Sin(rad) - x, 0, -r2 * Math.Cos(rad) + y));
      }

      for (var rad = 0.5 * rad4 + rad3 + rad2; rad <= 0.5 * rad4 + rad3 + rad2 + 0.5 * rad1; rad += step / r1)
      {
        下平面.Add(new Point(-(echd + r1) * Math.Sin(rad) - O1x, 0, -(echd + r1) * Math.Cos(rad) + O1y));
        上平面.Add(new Point(-r1 * Math.Sin(rad) - O1x, 0, -r1 * Math.Cos(rad) + O1y));
      }

      // Mirroring x and reversing continues the outline across the centreline into a closed
      // symmetric loop.
      下平面.AddRange(下平面.Select(n => new Point(-n.x, n.y, n.z)).Reverse().ToList());

      上平面.AddRange(上平面.Select(n => new Point(-n.x, n.y, n.z)).Reverse().ToList());

      var id1 = CCreateObject.CreatePline(
              ref 下平面.ToArray()[0],
              下平面.Count(),
              true);

      var id2 = CCreateObject.CreatePline(
              ref 上平面.ToArray()[0],
              上平面.Count(),
              true);

      // The rotation happens about the origin before the move, so the profile turns about its own
      // centre.
      CCreateObject.ObjectTransform_Z(id1, 北偏角);
      CCreateObject.ObjectMove(id1, new Point(), new Point(x0, y0, z0));

      CCreateObject.ObjectTransform_Z(id2, 北偏角);
      CCreateObject.ObjectMove(id2, new Point(), new Point(x0, y0, z0));

      // Only the first outline carries XData.
      foreach (var i in s)
        Tools.AddXData(id1, i.Key, i.Value);
      foreach (var i in d)
        Tools.AddXData(id1, i.Key, i.Value.ToString());
      tempIds.Add(id1);
      tempIds.Add(id2);
    }
  }
}
