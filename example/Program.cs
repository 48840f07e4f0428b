// Plays the host: starts the module, submits each form named on the command line through a
// control and through XFormActionHelper, prints the queued events and stops the module.
using EPiServer.Data;
using EPiServer.GoogleAnalytics.Helpers;
using EPiServer.GoogleAnalytics.Services;
using EPiServer.GoogleAnalytics.XForms;
using EPiServer.ServiceLocation;
using EPiServer.XForms;
using EPiServer.XForms.Util;
using EPiServer.XForms.WebControls;
using System;
using System.Web;

public static class Program
{
    // Registers the host's services, configures and initializes the module and sets a request.
    public static InitializationModule Start(DatabaseMode mode = DatabaseMode.ReadWrite, bool trackForms = true)
    {
        var services = new ServiceConfigurationContext();
        services.Add<IDatabaseMode>(new DatabaseModeService { DatabaseMode = mode });
        services.Add(new TrackerSettings { TrackForms = trackForms });
        var module = new InitializationModule();
        module.ConfigureContainer(services);
        module.Initialize(null);
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(Console.Out));
        return module;
    }

    public static void Main(string[] args)
    {
        var module = Start();
        foreach (var name in args)
        {
            var form = new XForm { FormName = name };
            XForm.GetForms().Add(form);
            new XFormControl(form).SubmitPostedData();
            XFormActionHelper.SubmitPostedData(new XFormData { FormId = form.Id });
        }
        foreach (var interaction in HttpContext.Current.GetAnalyticsInteractions())
        {
            Console.WriteLine(string.Join(" ", interaction.Parameters.Values));
        }
        module.Uninitialize(null);
    }
}
