/*
 * An analytics event queued on a request: its parameters and whether it counts as an interaction.
 */
using System.Collections.Generic;

namespace EPiServer.GoogleAnalytics.Web.Tracking
{
    public class AnalyticsInteraction
    {
        public IDictionary<string, object> Parameters { get; private set; }
        public bool Interactive { get; private set; }

        public static AnalyticsInteraction Event(IDictionary<string, object> parameters, bool interactive)
        {
            return new AnalyticsInteraction { Parameters = parameters, Interactive = interactive };
        }
    }
}
