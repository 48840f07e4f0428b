/*
 * Hooks form-submission analytics into the site at startup. After the web initialization module
 * runs, Initialize creates one XFormTracker and attaches its handlers to the XForms control-setup
 * and helper submit events, and Uninitialize detaches those same handlers. In read-only database
 * mode nothing is attached and the tracker stays null.
 */
using EPiServer.Data;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.GoogleAnalytics.XForms.Web.Tracking;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using EPiServer.XForms.Util;
using EPiServer.XForms.WebControls;

namespace EPiServer.GoogleAnalytics.XForms
{
    [InitializableModule]
    [ModuleDependency(typeof(EPiServer.Web.InitializationModule))]
    public class InitializationModule : IInitializableModule, IConfigurableModule
    {
        private static object _lock = new object();
        private ServiceConfigurationContext _serviceConfigurationContext;
        private XFormTracker _xformTracker;
        /// <summary>
        /// Resolved through the service locator when Service is read in Initialize.
        /// </summary>
        private readonly Injected<IDatabaseMode> _databaseMode;
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(InitializationModule));

        #region IConfigurableModule

        public void ConfigureContainer(ServiceConfigurationContext serviceConfigurationContext)
        {
            _serviceConfigurationContext = serviceConfigurationContext;
        }

        #endregion IConfigurableModule

        #region IInitializableModule

        public void Initialize(InitializationEngine context)
        {
            //Setup ups the XForms and registers all code needed for Google Analytics.
            //Because this has to run/hit the database it should not run when EPiServer is in ReadOnly mode.
            if (_databaseMode.Service.DatabaseMode == DatabaseMode.ReadOnly) return;
            // Kept in a field so that Uninitialize removes the exact delegates that were added; a
            // new instance would not match them.
            _xformTracker = new XFormTracker();
            // ControlSetup fires for each form control, so the tracker can subscribe to that
            // control's own submit event; AfterSubmitPostedData handles submissions routed through
            // the static helper.
            XFormControl.ControlSetup += _xformTracker.OnXFormControlSetup;
            XFormActionHelper.AfterSubmitPostedData += _xformTracker.XFormActionHelper_AfterSubmitPostedData;
        }

        public void Uninitialize(InitializationEngine context)
        {
            // Null when Initialize returned early in read-only mode or never ran, so nothing was
            // subscribed and there is nothing to remove.
            if (_xformTracker == null) return;
            XFormControl.ControlSetup -= _xformTracker.OnXFormControlSetup;
            XFormActionHelper.AfterSubmitPostedData -= _xformTracker.XFormActionHelper_AfterSubmitPostedData;
        }

        #endregion IInitializableModule

        #region IModule

        public void Preload(string[] parameters)
        {
        }

        #endregion IModule
    }
}
