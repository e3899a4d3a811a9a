// An app that picks colours with SfColorPicker. The host stand-in does the platform's part:
// it gives the views handlers, runs the main loop and delivers the user's taps.
using Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;

StandIn.Start();
var picker = new SfColorPicker { ColorMode = ColorPickerMode.Palette };
picker.ColorChanged += (sender, e) => Console.WriteLine($"ColorChanged: {e.OldColor.ToArgbHex()} -> {e.NewColor.ToArgbHex()}");
var page = new ContentPage { Content = new VerticalStackLayout { picker } };
var window = (Window)((IApplication)new ExampleApp(page)).CreateWindow(null!);
StandIn.Attach(window);
StandIn.Run();
StandIn.Layout(page, 800, 600);

// The user opens the drop-down, taps the first palette cell and applies it.
StandIn.PointerRelease(Find<SfEffectsViewAdv>(picker, v => v.AutomationId == "DropDownButton"));
var popup = StandIn.Popups.Last();
StandIn.Tap(Find<SfView>(popup, v => v.GetType().Name == "ColorPaletteView"), new Point(15, 27));
((IButton)Find<SfButton>(popup, b => b.AutomationId == "ApplyColorSelectionButton")).Clicked();
Console.WriteLine($"Picked from the palette: {picker.SelectedColor.ToArgbHex()}");

// The user opens it again, switches to the spectrum, types a hex colour and applies it.
picker.IsOpen = true;
StandIn.PointerRelease(Find<View>(popup, v => v.GetType().Name == "ColorModeSwitchBorder" && v.IsVisible));
Find<SfEntry>(popup, entry => true).Text = "#1E90FF";
((IButton)Find<SfButton>(popup, b => b.AutomationId == "ApplyColorSelectionButton")).Clicked();
StandIn.Run();
Console.WriteLine($"Picked by hex: {picker.SelectedColor.ToArgbHex()}, mode {picker.ColorMode}, popup open: {picker.IsOpen}");

static T Find<T>(Element root, Func<T, bool> match) where T : Element =>
    ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First(match);

class ExampleApp : Application
{
    readonly Page page;

    public ExampleApp(Page page) => this.page = page;

    protected override Window CreateWindow(IActivationState? activationState) => new Window(page);
}
