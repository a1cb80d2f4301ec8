// Stand-in game server (see Servers.cs): the main page after init: mail, notices, the gift code.
using System.IO;
using talrono.evderex;

public partial class Servers
{
    /// <summary>True when it answered the command.</summary>
    bool OnMainPage(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            default:
                return false;
        }
    }
}
