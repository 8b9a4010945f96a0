// Stand-in for the product's update site: serves the files of a folder by name over HTTP GET, as a plain web server
// would: /updates.xml (the updates file UpdateInfo.GetLatestVersion reads; the request's ?customerID= is printed)
// and /SMTPPresets.xml (read by Util.DownloadSMTPPresetsXML and the settings tab). Anything else is 404.
using System.IO;

namespace StandInServers
{
    static class Updates
    {
        public static void Serve(int port, string folder)
        {
            System.Console.WriteLine("updates stand-in serves {0}", Path.GetFullPath(folder));
            Http.Serve("updates", port, (request, fields) =>
            {
                string file = Path.Combine(folder, Path.GetFileName(request.Url.AbsolutePath));
                if (request.HttpMethod != "GET" || !File.Exists(file)) return new Answer(404, "");
                return new Answer(File.ReadAllBytes(file));
            });
        }
    }
}
