// A stand-in for the CMS host and its form engine: the members that the module calls, plus the
// host's part: registering services, adding forms and raising the form engine's events.
using System;
using System.Collections.Generic;

namespace EPiServer.Data
{
    public enum DatabaseMode { ReadWrite, ReadOnly }
    public interface IDatabaseMode { DatabaseMode DatabaseMode { get; } }
    public class DatabaseModeService : IDatabaseMode { public DatabaseMode DatabaseMode { get; set; } }
}

namespace EPiServer.Framework
{
    public class InitializableModuleAttribute : Attribute { }
    public class ModuleDependencyAttribute : Attribute { public ModuleDependencyAttribute(params Type[] dependencies) { } }
    public interface IInitializableModule { }
    public interface IConfigurableModule { }
}

namespace EPiServer.Framework.Initialization { public class InitializationEngine { } }

namespace EPiServer.Web { public class InitializationModule { } }

namespace EPiServer.ServiceLocation
{
    public class ServiceConfigurationContext { public void Add<T>(T service) => ServiceLocator.Services[typeof(T)] = service; }
    public static class ServiceLocator
    {
        internal static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();
        public static T GetInstance<T>() => (T)Services[typeof(T)];
    }
    public struct Injected<T> { public T Service => ServiceLocator.GetInstance<T>(); }
}

namespace EPiServer.Logging
{
    /// <summary>
    /// ILogger has no members in this stub, so nothing can be logged through it, unlike the
    /// platform's ILogger, which declares IsEnabled and Log.
    /// </summary>
    public interface ILogger { }
    public static class LogManager
    {
        private class Logger : ILogger { }
        public static ILogger GetLogger(Type type) => new Logger();
    }
}

namespace EPiServer.XForms
{
    public class XForm
    {
        private static readonly List<XForm> _forms = new List<XForm>();
        public Guid Id { get; } = Guid.NewGuid();
        public string FormName { get; set; }
        public static IList<XForm> GetForms() => _forms;
    }
    public class XFormData { public Guid FormId { get; set; } }
}

namespace EPiServer.XForms.Util
{
    public class XFormDataEventArgs : EventArgs { public XFormData FormData { get; set; } }
    public static class XFormActionHelper
    {
        public static event EventHandler<XFormDataEventArgs> AfterSubmitPostedData;
        public static void SubmitPostedData(XFormData data) => AfterSubmitPostedData?.Invoke(null, new XFormDataEventArgs { FormData = data });
    }
}

namespace EPiServer.XForms.WebControls
{
    public class SaveFormDataEventArgs : EventArgs
    {
        public SaveFormDataEventArgs(XFormData formData) => FormData = formData;
        public XFormData FormData { get; }
    }
    public class XFormControl
    {
        public static event EventHandler ControlSetup;
        public event EventHandler<SaveFormDataEventArgs> AfterSubmitPostedData;
        private readonly XForm _form;
        // Setting up a control for a form raises ControlSetup, as the form engine does.
        public XFormControl(XForm form) { _form = form; ControlSetup?.Invoke(this, EventArgs.Empty); }
        public void SubmitPostedData() => AfterSubmitPostedData?.Invoke(this, new SaveFormDataEventArgs(new XFormData { FormId = _form.Id }));
    }
}
