/*
 * The site's tracker settings, registered with the service locator.
 */
namespace EPiServer.GoogleAnalytics.Services
{
    public class TrackerSettings
    {
        public bool TrackForms { get; set; }
    }
}
