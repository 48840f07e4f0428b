/*
 * Turns a submitted XForm into a queued analytics event for the current request. Both submit
 * paths, a form control's own event and the static helper's event, lead into one private handler.
 * That handler finds the form by id, builds the event and queues it when form tracking is on.
 */
using EPiServer.GoogleAnalytics.Helpers;
using EPiServer.GoogleAnalytics.Services;
using EPiServer.GoogleAnalytics.Web.Tracking;
using EPiServer.XForms;
using EPiServer.XForms.Util;
using EPiServer.XForms.WebControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace EPiServer.GoogleAnalytics.XForms.Web.Tracking
{
    public class XFormTracker
    {
        public void OnXFormControlSetup(object sender, EventArgs e)
        {
            var form = (XFormControl)sender;
            form.AfterSubmitPostedData += OnAfterSubmitPostedData;
        }

        public void XFormActionHelper_AfterSubmitPostedData(object sender, XFormDataEventArgs e)
        {
            // Wraps the helper's form data in SaveFormDataEventArgs, so both paths run the same
            // handler.
            OnAfterSubmitPostedData(sender, new SaveFormDataEventArgs(e.FormData));
        }

        private void OnAfterSubmitPostedData(object sender, SaveFormDataEventArgs e)
        {
            var formId = e.FormData.FormId;
            var form = XForm.GetForms().Where(xf => xf.Id == formId).FirstOrDefault();
            // For a form named Contact, the action is XForm_Contact, the category is the fixed
            // XForm_, the label is the form id as text and the value is 1.
            var interaction = AnalyticsInteraction.Event(new Dictionary<string, object>{ { "event_category", "XForm_" },
                                                                                         { "event_action", $"XForm_{form.FormName}" },
                                                                                         { "event_label", formId.ToString() },
                                                                                         { "event_value", 1 } }, true);
            var settings = Accessors.GetTrackerSettings();
            // The event is always built, but it is added to the request only when tracking is
            // enabled.
            if (settings.TrackForms)
            {
                HttpContext.Current.AddAnalyticsInteraction(interaction);
            }
        }
    }
}
