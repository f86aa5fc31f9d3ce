// Stand-in for the CAD drawing API: entities live in one in-memory table instead of a drawing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Mrx
{
  public struct Point
  {
    public double x, y, z;

    public Point(double x, double y, double z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }
  }

  public class Entity
  {
    public string kind;
    public Point[] points = [];
    public ulong[] from = [];
    public Dictionary<string, string> xdata = new();
  }

  public static class CCreateObject
  {
    public static readonly Dictionary<ulong, Entity> Table = new();

    static ulong Add(Entity entity)
    {
      var id = (ulong)Table.Count + 1;
      Table[id] = entity;
      return id;
    }

    public static ulong CreatePline(ref Point first, int count, bool closed)
    {
      var points = MemoryMarshal.CreateReadOnlySpan(ref first, count).ToArray();
      return Add(new Entity { kind = closed ? "closed pline" : "pline", points = points });
    }

    public static ulong CreateLoft(ulong[] sectionIds) => Add(new Entity { kind = "loft", from = sectionIds });

    public static ulong CreateSubtract(ulong id, ulong cutId) => Add(new Entity { kind = "subtract", from = [id, cutId] });

    public static void ObjectTransform_Z(ulong id, double angle)
    {
      var (sin, cos) = Math.SinCos(angle / 180 * Math.PI);
      var p = Table[id].points;
      for (var i = 0; i < p.Length; i++)
        p[i] = new Point(p[i].x * cos - p[i].y * sin, p[i].x * sin + p[i].y * cos, p[i].z);
    }

    public static void ObjectMove(ulong id, Point from, Point to)
    {
      var p = Table[id].points;
      for (var i = 0; i < p.Length; i++)
        p[i] = new Point(p[i].x + to.x - from.x, p[i].y + to.y - from.y, p[i].z + to.z - from.z);
    }
  }
}

namespace Mrx.Plugin
{
  public static class Tools
  {
    public static void AddXData(ulong id, string key, string value) => CCreateObject.Table[id].xdata[key] = value;
  }
}
