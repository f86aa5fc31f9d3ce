// Stand-in for the host program that loads draw methods: its plug-in interface and profile lookup.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace MainFormWithIterface
{
  public interface IDrawMethod
  {
    (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
  }

  public class Family
  {
    public Dictionary<string, double> d;
  }

  public static class Config
  {
    // Profiles come from families.json beside the assembly, read once rather than at every station.
    static readonly Dictionary<string, Dictionary<string, double>> families =
      JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, double>>>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "families.json")));

    public static Family config(this IDrawMethod drawMethod, string 族名)
    {
      return new Family { d = families[族名] };
    }
  }
}
