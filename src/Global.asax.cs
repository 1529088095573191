/*
 * Configures log4net once for the application and fills each new session with settings, an empty
 * sender, fax credentials and empty recipient and attachment lists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using EvviFen;

/// <summary>
/// Configures logging at start and fills each new session with what the pages read.
/// </summary>
public class Global : HttpApplication
{
    protected void Application_Start(object sender, EventArgs e)
    {
        // Runs once, when the application starts, so logging is set up before any page writes
        // through its static logger.
        log4net.Config.XmlConfigurator.Configure();
    }

    protected void Session_Start(object sender, EventArgs e)
    {
        var settings = ConfigurationManager.AppSettings;
        Session["UID"] = settings["UID"];
        // Convert.ToBoolean gives false for a missing setting and throws FormatException for text
        // other than true or false, so a mistyped value fails the session start.
        Session["enEX"] = Convert.ToBoolean(settings["enEX"]);
        Session["FBA"] = Convert.ToBoolean(settings["FBA"]);
        Session["ExchangeAddr"] = settings["ExchangeAddr"];
        Session["ExchangeDomain"] = settings["ExchangeDomain"];
        Session["ftpDir"] = settings["ftpDir"];
        Session["sender"] = new Sender();
        FXObject faxObj = new FXObject();
        faxObj.Username = settings["ExchangeUser"];
        faxObj.Password = settings["ExchangePassword"];
        Session["faxObj"] = faxObj;
        // Pages cast this list and add to it without a null check, so it must exist from the first
        // request on.
        Session["recipients"] = new List<FXRecipient>();
        Session["attachDocs"] = new List<AttachDoc>();
    }
}
