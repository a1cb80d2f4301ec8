// Stand-in game server (see Servers.cs): events, share, recharge and VIP, the live room, error reporting.
using System.IO;
using talrono.evderex;

public partial class Servers
{
    /// <summary>True when it answered the command.</summary>
    bool OnEvents(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            default:
                return false;
        }
    }
}
