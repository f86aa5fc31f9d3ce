using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx;

namespace DrawMethod_Tunnel
{
  public static class BuildTunnelExtension
  {
    // Each section drawn leaves its outer outline and then its inner one on the list.
    public static void BuildTunnel(this IDrawMethod drawMethod, List<ulong> tempIds)
    {
      var outer = CCreateObject.CreateLoft(tempIds.Where((id, i) => i % 2 == 0).ToArray());
      var inner = CCreateObject.CreateLoft(tempIds.Where((id, i) => i % 2 == 1).ToArray());
      tempIds.Add(CCreateObject.CreateSubtract(outer, inner));
    }
  }
}
