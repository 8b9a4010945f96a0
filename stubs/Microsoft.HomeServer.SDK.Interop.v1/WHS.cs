// Stands in for WHS of the Windows Home Server SDK interop: the server's Remote Access domain name,
// kept in WHSDomainName.txt of the data directory (the current directory); none there throws, as unconfigured.
using System.IO;

namespace Microsoft.HomeServer.SDK.Interop.v1
{
    public static class WHS
    {
        public static string GetDomainName()
        {
            return File.ReadAllText("WHSDomainName.txt").Trim();
        }
    }
}
