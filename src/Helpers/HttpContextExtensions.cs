/*
 * The request's analytics interactions, queued in HttpContext.Items in the order they are added.
 */
using EPiServer.GoogleAnalytics.Web.Tracking;
using System.Collections.Generic;
using System.Web;

namespace EPiServer.GoogleAnalytics.Helpers
{
    public static class HttpContextExtensions
    {
        public static void AddAnalyticsInteraction(this HttpContext context, AnalyticsInteraction interaction)
        {
            context.GetAnalyticsInteractions().Add(interaction);
        }

        /// <summary>
        /// Never returns null: the list is created on first use, so callers can add to or enumerate
        /// it without checking.
        /// </summary>
        public static IList<AnalyticsInteraction> GetAnalyticsInteractions(this HttpContext context)
        {
            // A missing entry, or one under this key that is not a List<AnalyticsInteraction>, is
            // replaced with a new empty list. Later calls on the same context return that same
            // list, so interactions build up in the order they were added.
            if (!(context.Items["AnalyticsInteractions"] is List<AnalyticsInteraction> interactions))
            {
                context.Items["AnalyticsInteractions"] = interactions = new List<AnalyticsInteraction>();
            }
            return interactions;
        }
    }
}
