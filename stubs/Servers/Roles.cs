// Stand-in game server (see Servers.cs): roles: cultivate and interact, fusion and advancement, equipment, skins and support partner.
using System.IO;
using talrono.evderex;

public partial class Servers
{
    /// <summary>True when it answered the command.</summary>
    bool OnRoles(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            default:
                return false;
        }
    }
}
