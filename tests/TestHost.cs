using Host;
using Syncfusion.Maui.Core;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What an app does to show a control: an Application whose window holds a page with
/// the control, the host stand-in attached and the page laid out.</summary>
class TestApp : Application
{
    readonly Page page;

    TestApp(Page page) => this.page = page;

    protected override Window CreateWindow(IActivationState? activationState) => new Window(page);

    public static T Show<T>(T control, ResourceDictionary? resources = null) where T : View
    {
        StandIn.Start();
        var page = new ContentPage { Content = new VerticalStackLayout { control } };
        var app = new TestApp(page);
        if (resources != null)
        {
            app.Resources.MergedDictionaries.Add(resources);
        }
        var window = (Window)((IApplication)app).CreateWindow(null!);
        StandIn.Attach(window);
        StandIn.Run();
        StandIn.Layout(page, 800, 1200);
        return control;
    }

    /// <summary>The first view of that type under the element, visible or not.</summary>
    public static T Find<T>(Element root) where T : Element =>
        ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First();

    public static T Find<T>(Element root, Func<T, bool> match) where T : Element =>
        ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First(match);

    public static T FindVisible<T>(Element root) where T : VisualElement =>
        ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First(v => v.IsVisible);
}
