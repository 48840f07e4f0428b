// Runs the module as the example host starts it. The host's events are static, so the tests stay
// in one class and each stops the module that it started.
using EPiServer.Data;
using EPiServer.GoogleAnalytics.Helpers;
using EPiServer.GoogleAnalytics.XForms;
using EPiServer.XForms;
using EPiServer.XForms.Util;
using EPiServer.XForms.WebControls;
using System.Collections.Generic;
using System.Web;
using Xunit;

public class InitializationModuleTests : System.IDisposable
{
    private readonly XForm _form = new XForm { FormName = "Contact" };
    private InitializationModule _module;

    public InitializationModuleTests() => XForm.GetForms().Add(_form);

    // Starts Mono's timer thread early: the runner's Task.Delay at exit would abort Mono starting it.
    static InitializationModuleTests() => System.Threading.Tasks.Task.Delay(1).Wait();

    public void Dispose() => _module.Uninitialize(null);

    private static void AssertOneEvent(XForm form) => Assert.Equal(new Dictionary<string, object> {
        { "event_category", "XForm_" }, { "event_action", "XForm_" + form.FormName },
        { "event_label", form.Id.ToString() }, { "event_value", 1 } }, Assert.Single(HttpContext.Current.GetAnalyticsInteractions()).Parameters);

    [Fact]
    public void FormControlSubmissionIsTracked()
    {
        _module = Program.Start();
        new XFormControl(_form).SubmitPostedData();
        AssertOneEvent(_form);
    }

    [Fact]
    public void HelperSubmissionIsTrackedForItsOwnForm()
    {
        _module = Program.Start();
        var order = new XForm { FormName = "Order" };
        XForm.GetForms().Add(order);
        XFormActionHelper.SubmitPostedData(new XFormData { FormId = order.Id });
        AssertOneEvent(order);
    }

    // Read-only mode attaches nothing, Uninitialize detaches the handlers, and TrackForms off queues nothing.
    [Theory]
    [InlineData(DatabaseMode.ReadOnly, true, false)]
    [InlineData(DatabaseMode.ReadWrite, true, true)]
    [InlineData(DatabaseMode.ReadWrite, false, false)]
    public void NothingIsQueued(DatabaseMode mode, bool trackForms, bool uninitialized)
    {
        _module = Program.Start(mode, trackForms);
        if (uninitialized) _module.Uninitialize(null);
        new XFormControl(_form).SubmitPostedData();
        XFormActionHelper.SubmitPostedData(new XFormData { FormId = _form.Id });
        Assert.Empty(HttpContext.Current.GetAnalyticsInteractions());
    }
}
