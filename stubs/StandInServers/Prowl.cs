// Stand-in for the Prowl public API (api.prowlapp.com, appSettings key ProwlServiceUrl): takes the form POST to
// /publicapi/add (apikey, application, event, description), prints the fields and answers with Prowl's
// <prowl><success code="200"/></prowl>, or its <error> element when the API key is missing.
namespace StandInServers
{
    static class Prowl
    {
        public static void Serve(int port)
        {
            Http.Serve("prowl", port, (request, fields) =>
            {
                if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/publicapi/add") return new Answer(404, "");
                if (string.IsNullOrEmpty(fields["apikey"])) return new Answer(401, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<prowl><error code=\"401\">Invalid API key</error></prowl>\n");
                return new Answer(200, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<prowl><success code=\"200\" /></prowl>\n");
            });
        }
    }
}
