// Stand-in game server (see Servers.cs): the companion and name, daily sign-in, tasks and achievements, the guide.
using System.IO;
using talrono.evderex;

public partial class Servers
{
    /// <summary>True when it answered the command.</summary>
    bool OnCompanion(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            default:
                return false;
        }
    }
}
