// Stand-in game server (see Servers.cs): fights: the team, battles, the PvP challenge, ranking.
using System.IO;
using talrono.evderex;

public partial class Servers
{
    /// <summary>True when it answered the command.</summary>
    bool OnFights(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            default:
                return false;
        }
    }
}
