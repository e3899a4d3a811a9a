// An app that picks colours with SfColorPicker and fruits with SfComboBox. The host stand-in does the platform's part:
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

// The user types into a combo box of fruits, sees the matches and picks one.
var comboBox = new SfComboBox { IsEditable = true, IsFilteringEnabled = true, DisplayMemberPath = "Name", ItemsSource = new[] { "Apple", "Apricot", "Banana", "Cherry" }.Select(name => new Fruit(name)).ToList() };
comboBox.SelectionChanged += (sender, e) => Console.WriteLine($"SelectionChanged: {string.Join(", ", e.AddedItems)}");
page.Content = new VerticalStackLayout { comboBox };
StandIn.Layout(page, 800, 600);
Find<Entry>(comboBox, entry => true).Text = "ap";
var list = Find<Syncfusion.Maui.ListView.SfListView>(StandIn.Popups.Last(), view => true);
Console.WriteLine($"Typed 'ap', the drop-down shows: {string.Join(", ", list.Items)}");
StandIn.TapItem(list, list.Items.Last());
Console.WriteLine($"Picked: {comboBox.SelectedItem}, text '{comboBox.Text}', index {comboBox.SelectedIndex}");

static T Find<T>(Element root, Func<T, bool> match) where T : Element =>
    ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First(match);

record Fruit(string Name);

class ExampleApp : Application
{
    readonly Page page;

    public ExampleApp(Page page) => this.page = page;

    protected override Window CreateWindow(IActivationState? activationState) => new Window(page);
}
