/*
 * Maps the extensionless URL StartRecovery to StartRecovery.aspx at application start, so the
 * recovery link resolves.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace SGCDigital
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // The link of the recovery mail: /StartRecovery/?Token=...
            RouteTable.Routes.MapPageRoute("StartRecovery", "StartRecovery", "~/StartRecovery.aspx");
        }
    }
}
