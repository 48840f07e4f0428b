/*
 * Reaches the site's services from code that the service locator does not create.
 */
using EPiServer.GoogleAnalytics.Services;
using EPiServer.ServiceLocation;

namespace EPiServer.GoogleAnalytics.Helpers
{
    public static class Accessors
    {
        public static TrackerSettings GetTrackerSettings()
        {
            return ServiceLocator.GetInstance<TrackerSettings>();
        }
    }
}
