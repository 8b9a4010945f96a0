// Stand-in for the VNotify push service (www.appnotifications.com, appSettings key VNotifyServiceUrl):
// takes the form POST to /account/notifications.xml that VNotify's AppNotificationSender makes
// (notification[message], notification[title], ..., user_credentials), prints the fields and answers
// 200 with a small XML body naming the notification, or 401 when no credentials came.
using System.Security;

namespace StandInServers
{
    static class Push
    {
        public static void Serve(int port)
        {
            int count = 0;
            Http.Serve("push", port, (request, fields) =>
            {
                if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/account/notifications.xml") return new Answer(404, "");
                if (string.IsNullOrEmpty(fields["user_credentials"])) return new Answer(401, "<errors><error>Invalid user credentials</error></errors>");
                return new Answer(200, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<notification><id>" + ++count + "</id><message>"
                    + SecurityElement.Escape(fields["notification[message]"]) + "</message></notification>\n");
            });
        }
    }
}
