// Stand-in for the Notify My Android public API (www.notifymyandroid.com, appSettings key NMAServiceUrl): takes the
// form POST to /publicapi/notify (apikey, application, event, description), prints the fields and answers with
// NMA's <nma><success code="200"/></nma>, or its <error> element when the API key is missing.
namespace StandInServers
{
    static class Nma
    {
        public static void Serve(int port)
        {
            Http.Serve("nma", port, (request, fields) =>
            {
                if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/publicapi/notify") return new Answer(404, "");
                if (string.IsNullOrEmpty(fields["apikey"])) return new Answer(401, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nma><error code=\"401\">Invalid API key</error></nma>\n");
                return new Answer(200, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nma><success code=\"200\" /></nma>\n");
            });
        }
    }
}
