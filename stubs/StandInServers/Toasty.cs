// Stand-in for the Toasty (Supertoasty) notify API (api.supertoasty.com, appSettings key ToastyServiceUrl): takes the
// GET /notify/{device ID}?title=...&text=...&sender=... that PushSender makes, prints the device ID (the
// recipient's API key) and fields, and answers 200, or 404 without a device ID.
namespace StandInServers
{
    static class Toasty
    {
        public static void Serve(int port)
        {
            Http.Serve("toasty", port, (request, fields) =>
            {
                string path = request.Url.AbsolutePath;
                if (!path.StartsWith("/notify/") || path.Length == "/notify/".Length) return new Answer(404, "");
                System.Console.WriteLine("  device ID = {0}", System.Uri.UnescapeDataString(path.Substring("/notify/".Length)));
                return new Answer(200, "");
            });
        }
    }
}
