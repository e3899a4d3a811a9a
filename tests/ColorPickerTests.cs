using Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Sliders;

public class ColorPickerTests
{
    /// <summary>
    /// The first palette cell: each tap at cell (0, 0) below selects this colour.
    /// </summary>
    static readonly Color Dark = Applied(Color.FromArgb("#212121"));

    // An applied colour has each channel rounded to two decimals.
    static Color Applied(Color color) =>
        new Color(SfColorPicker.RoundComponent(color.Red), SfColorPicker.RoundComponent(color.Green), SfColorPicker.RoundComponent(color.Blue), SfColorPicker.RoundComponent(color.Alpha));

    /// <summary>
    /// A snapshot of the picker view's recent list, newest first: after picking Dark and then Red
    /// it reads { Red, Dark }.
    /// </summary>
    static List<Color> RecentColors(SfColorPicker picker) => TestApp.Find<ColorPickerView>(picker).recentColors.ToList();

    /// <summary>
    /// With no tap yet the selected colour is Colors.Red, as the cancelled-change test shows.
    /// </summary>
    static SfColorPicker InlinePalette(int columns = 10) =>
        TestApp.Show(new SfColorPicker { IsInline = true, ColorMode = ColorPickerMode.Palette, PaletteColumnCount = columns });

    // Cells are 30 wide and start 12 below the top of the palette.
    static void TapCell(SfColorPicker picker, int row, int column) =>
        StandIn.Tap(TestApp.Find<ColorPaletteView>(picker), new Point(15 + (30 * column), 27 + (30 * row)));

    /// <summary>
    /// Gives the hex entry's text first, then every numeric entry in tree order. The checks below
    /// read these as red, green, blue, alpha, hue, saturation and value, so a change in the input
    /// view's layout order changes every expected array.
    /// </summary>
    static string[] Fields(Element root)
    {
        var input = TestApp.Find<ColorInputView>(root);
        return new[] { TestApp.Find<SfEntry>(input).Text }
            .Concat(((IVisualTreeElement)input).GetVisualTreeDescendants().OfType<SfNumericEntry>().Select(e => e.Text)).ToArray();
    }

    /// <summary>
    /// The stub adds a popup to StandIn.Popups when it is shown and removes it when it closes, so
    /// this is the popup opened most recently.
    /// </summary>
    static SfPopup Popup => StandIn.Popups.Last();

    /// <summary>
    /// Takes the first match and throws when no view carries the id.
    /// </summary>
    static T ByAutomationId<T>(Element root, string id) where T : VisualElement =>
        ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<T>().First(v => v.AutomationId == id);

    [Fact]
    public void PaletteTapAndKeysSelectAColour()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true, ColorMode = ColorPickerMode.Palette, PaletteCellShape = PaletteCellShape.Circle, PaletteColumnCount = 3 });
        var changed = new List<Color>();
        var commanded = new List<Color>();
        picker.ColorChanged += (s, e) => changed.Add(e.NewColor);
        picker.ColorChangedCommand = new Command<Color>(commanded.Add);
        var palette = TestApp.Find<ColorPaletteView>(picker);

        // (15, 27) is the centre of cell 0: half of a 30-wide cell across, and 12 + 15 down. The
        // event and the command each get the colour once.
        StandIn.Tap(palette, new Point(15, 27));
        Assert.Equal(Dark, picker.SelectedColor);
        Assert.Equal(new[] { Dark }, changed);
        Assert.Equal(new[] { Dark }, commanded);

        // The keys move from cell 0 to cell 1, which holds Red, and Space selects it.
        StandIn.Key(palette, KeyboardKey.Right);
        StandIn.Key(palette, KeyboardKey.Space);
        Assert.Equal(Colors.Red, picker.SelectedColor);
        Assert.Equal(new[] { Colors.Red, Dark }, RecentColors(picker));

        // With three columns Down moves one row, from cell 1 to cell 4.
        StandIn.Key(palette, KeyboardKey.Down);
        StandIn.Key(palette, KeyboardKey.Space);
        Assert.Equal(Applied(Color.FromArgb("#3F51B5")), picker.SelectedColor);
    }

    [Fact]
    public void RightToLeftPaletteSelectsTheCellUnderTheTap()
    {
        // In right-to-left flow, column 2 on screen is column 0 of the palette.
        var picker = TestApp.Show(new SfColorPicker { IsInline = true, ColorMode = ColorPickerMode.Palette, PaletteColumnCount = 3, FlowDirection = FlowDirection.RightToLeft });

        // The first colour is drawn in the rightmost column.
        TapCell(picker, 0, 2);

        Assert.Equal(Dark, picker.SelectedColor);
    }

    [Fact]
    public void PaletteBoundAfterTheHandlerShowsItsColours()
    {
        // The palette starts with no colours. Setting the collection after the handler exists has
        // to rebuild the cells, or the tap finds no Teal.
        var picker = TestApp.Show(new SfColorPicker { IsInline = true, ColorMode = ColorPickerMode.Palette, PaletteColors = null! });

        picker.PaletteColors = new System.Collections.ObjectModel.ObservableCollection<Color> { Colors.Teal };
        TapCell(picker, 0, 0);

        Assert.Equal(Applied(Colors.Teal), picker.SelectedColor);
    }

    [Fact]
    public void ScreenReaderNodesFollowTheCells()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true, ColorMode = ColorPickerMode.Palette, PaletteCellShape = PaletteCellShape.Circle, PaletteColumnCount = 3 });
        var palette = TestApp.Find<ColorPaletteView>(picker);
        palette.InvalidateSemantics();
        // Node i stands for cell i. With three columns, node 3 is row 1, column 0.
        Assert.EndsWith($"(Row: 1, Col: 0) is {picker.PaletteColors[3]}", palette.SemanticsNodes![3].Text);

        picker.PaletteColumnCount = 4;
        // The layout runs before InvalidateSemantics, so the nodes are rebuilt for four columns:
        // node 4 is now row 1, column 0.
        StandIn.Layout((View)picker.Parent, 800, 1200);
        palette.InvalidateSemantics();
        SemanticsNode node = palette.SemanticsNodes![4];
        Assert.EndsWith($"(Row: 1, Col: 0) is {picker.PaletteColors[4]}", node.Text);
        // Invoking a node's OnClick selects its colour, as a tap would.
        node.OnClick!(node);

        Assert.Equal(Applied(picker.PaletteColors[4]), picker.SelectedColor);
    }

    [Fact]
    public void SelectedColorTemplateWidensTheDisplay()
    {
        var picker = TestApp.Show(new SfColorPicker { SelectedColorTemplate = new DataTemplate(() => new Label { Text = "custom", WidthRequest = 60 }) });
        Assert.Contains(((IVisualTreeElement)picker).GetVisualTreeDescendants(), v => v is Label { Text: "custom" });

        StandIn.Layout((View)picker.Parent, 800, 1200);
        // The border's width is the template's 60 plus DropDownWidth plus 1.
        Assert.Equal(60 + picker.DropDownWidth + 1, TestApp.Find<SfBorder>(picker).Width);
    }

    [Fact]
    public void CancelledChangeKeepsTheSelectedColour()
    {
        var picker = InlinePalette();
        // The handler cancels only the change to the first cell's colour.
        picker.ColorChanging += (s, e) => e.Cancel = e.NewColor.Equals(Color.FromArgb("#212121"));

        TapCell(picker, 0, 0);

        // A cancelled change leaves both the committed and the internal colour at Red and adds
        // nothing to the recent row.
        Assert.Equal(Colors.Red, picker.SelectedColor);
        Assert.Equal(Colors.Red, picker.InternalSelectedColor);
        Assert.Empty(RecentColors(picker));
    }

    [Fact]
    public void RecentColoursHoldOneRowWithoutRepeats()
    {
        var picker = InlinePalette(columns: 3);

        // Three columns keep three recent colours. The trace runs [0], [2, 0], [2, 0] (the repeat
        // of cell 0 neither moves nor duplicates), [3, 2, 0], then [4, 3, 2], where cell 0 falls
        // off the end.
        TapCell(picker, 0, 0);
        TapCell(picker, 0, 2);
        TapCell(picker, 0, 0);
        TapCell(picker, 1, 0);
        TapCell(picker, 1, 1);

        Assert.Equal(new[] { "#3F51B5", "#9C27B0", "#E91E63" }.Select(hex => Applied(Color.FromArgb(hex))), RecentColors(picker));
    }

    [Fact]
    public void SpectrumSlidersAndFieldsMakeOneColour()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true });
        var spectrum = TestApp.Find<ColorSpectrumView>(picker);
        var grid = TestApp.Find<SfGrid>(spectrum);
        var origin = Origin(grid, spectrum);

        // Touching the grid's top edge halfway across gives saturation 50 and value 100 at hue 0,
        // that is (1, 0.5, 0.5).
        StandIn.Touch(spectrum, PointerActions.Pressed, new Point(origin.X + (grid.Width / 2), origin.Y));
        StandIn.Touch(spectrum, PointerActions.Released, new Point(origin.X + (grid.Width / 2), origin.Y));
        StandIn.Run();
        Assert.Equal(new Color(1f, 0.5f, 0.5f), picker.SelectedColor);

        TestApp.Find<SfSlider>(TestApp.Find<HueSlider>(picker)).Value = 120;
        TestApp.Find<SfSlider>(TestApp.Find<AlphaSlider>(picker)).Value = 128;
        StandIn.Run();

        // Hue 120 keeps saturation 50 and value 100, which gives (0.5, 1, 0.5). Each 0.5 shows as
        // 128 (0x80), and the alpha slider's 128 fills the alpha field.
        Assert.Equal(new[] { "#80FF80", "128", "255", "128", "128", "120", "50", "100" }, Fields(picker));
        Assert.Equal(Color.FromRgba(128, 255, 128, 128), picker.InternalSelectedColor);
    }

    [Fact]
    public void SpectrumGestureEndsTheDragAndKeepsItsColourThroughAnAlphaChange()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true });
        var spectrum = TestApp.Find<ColorSpectrumView>(picker);
        var grid = TestApp.Find<SfGrid>(spectrum);
        var origin = Origin(grid, spectrum);
        var top = new Point(origin.X + (grid.Width / 2), origin.Y);

        StandIn.Touch(spectrum, PointerActions.Pressed, top);
        TestApp.Find<SfSlider>(TestApp.Find<AlphaSlider>(picker)).Value = 128;
        StandIn.Run();
        // ToArgbHex(true) puts alpha first, so this reads alpha 0x80 on red FF and green and blue
        // 80. The press that is still held keeps the spectrum's colour through the alpha change.
        Assert.Equal("#80FF8080", picker.InternalSelectedColor.ToArgbHex(true));

        StandIn.Touch(spectrum, PointerActions.Released, top);
        // A release ends the drag, and so does a cancel.
        Assert.False(picker.isDragging);
        StandIn.Touch(spectrum, PointerActions.Pressed, top);
        StandIn.Touch(spectrum, PointerActions.Cancelled, top);
        Assert.False(picker.isDragging);
    }

    /// <summary>
    /// Adds the X and Y of the element and of each parent up to, but not including, the ancestor,
    /// which gives its offset in the ancestor's coordinates. The ancestor must be on the parent
    /// chain, or the walk runs past the root.
    /// </summary>
    static Point Origin(VisualElement element, Element ancestor)
    {
        double x = 0, y = 0;
        for (var e = element; e != ancestor; e = (VisualElement)e.Parent)
        {
            x += e.X;
            y += e.Y;
        }
        return new Point(x, y);
    }

    [Fact]
    public void InputAreaSetsAndShowsTheColour()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true });
        var input = TestApp.Find<ColorInputView>(picker);
        var hex = TestApp.Find<SfEntry>(input);
        var numbers = ((IVisualTreeElement)input).GetVisualTreeDescendants().OfType<SfNumericEntry>().ToList();

        hex.Text = "#00ff00";
        StandIn.Run();
        // Lowercase hex is accepted, and the fields show it in uppercase.
        Assert.Equal(Colors.Lime, picker.InternalSelectedColor);
        Assert.Equal(new[] { "#00FF00", "0", "255", "0", "255", "120", "100", "100" }, Fields(picker));

        // A hex string that is too short is ignored and leaves the colour at Lime.
        hex.Text = "#12";
        StandIn.Run();
        Assert.Equal(Colors.Lime, picker.InternalSelectedColor);

        // numbers[0] is the red field: red 255 on Lime gives Yellow, and the hex entry follows.
        numbers[0].Text = "255";
        StandIn.Run();
        Assert.Equal(Colors.Yellow, picker.InternalSelectedColor);
        Assert.Equal("#FFFF00", hex.Text);

        // At first only the RGB row is shown. The toggle swaps it for the HSV row, which holds
        // numbers[4], the hue field.
        var hueLayout = numbers[4].Parent as VisualElement;
        Assert.False(hueLayout!.IsVisible);
        StandIn.PointerRelease(ByAutomationId<SfEffectsViewAdv>(input, "ToggleButton"));
        Assert.True(hueLayout.IsVisible);
        Assert.False(((VisualElement)numbers[0].Parent).IsVisible);

        // Hue 240 at saturation 100 and value 100 gives Blue.
        numbers[4].Text = "240";
        StandIn.Run();
        Assert.Equal(Colors.Blue, picker.InternalSelectedColor);
        Assert.Equal(new[] { "#0000FF", "0", "0", "255", "255", "240", "100", "100" }, Fields(picker));
    }

    [Fact]
    public void PopupAppliesOrCancelsThePendingColour()
    {
        var picker = TestApp.Show(new SfColorPicker { ColorMode = ColorPickerMode.Palette });
        var selected = new List<Color>();
        picker.ColorSelected += (s, e) => selected.Add(e.SelectedColor);

        StandIn.PointerRelease(ByAutomationId<SfEffectsViewAdv>(picker, "DropDownButton"));
        Assert.True(picker.IsOpen);
        // In the popup a tap only stages the colour: SelectedColor stays Red until Apply.
        StandIn.Tap(TestApp.Find<ColorPaletteView>(Popup), new Point(15, 27));
        Assert.Equal(Colors.Red, picker.SelectedColor);
        ((IButton)ByAutomationId<SfButton>(Popup, "ApplyColorSelectionButton")).Clicked();
        // Apply commits the staged colour, closes the popup and removes it from the stub's list.
        Assert.Equal(Dark, picker.SelectedColor);
        Assert.False(picker.IsOpen);
        Assert.Empty(StandIn.Popups);

        picker.IsOpen = true;
        // (45, 27) is cell 1, Red. It changes only the internal colour.
        StandIn.Tap(TestApp.Find<ColorPaletteView>(Popup), new Point(45, 27));
        Assert.Equal(Colors.Red, picker.InternalSelectedColor);
        ((IButton)ByAutomationId<SfButton>(Popup, "CancelColorSelectionButton")).Clicked();
        Assert.False(picker.IsOpen);
        Assert.Equal(Dark, picker.SelectedColor);
        Assert.Equal(Dark, picker.InternalSelectedColor);

        ((IButton)TestApp.Find<SfButton>(picker)).Clicked();
        Assert.Equal(new[] { Dark }, selected);

        picker.ColorMode = ColorPickerMode.Spectrum;
        picker.IsOpen = true;
        // In spectrum mode the popup asks for a width of 350.
        Assert.Equal(350, Popup.WidthRequest);
    }

    [Fact]
    public void PopupPickerComesBackWithItsPage()
    {
        var picker = TestApp.Show(new SfColorPicker());
        // The wait lets the popup be built before the page's handlers are dropped and attached
        // again.
        StandIn.Run(1000);
        var layout = (Layout)picker.Parent;
        var page = (Page)layout.Parent;

        ((IView)page).DisconnectHandlers();
        StandIn.Attach(page);
        StandIn.Run(1000);
        picker.IsOpen = true;

        // After the page comes back, the picker stays in its layout and can still open its popup.
        Assert.Contains(picker, layout.Children);
        Assert.True(Popup.IsOpen);
    }

    [Fact]
    public void WithoutActionButtonsClosingThePopupCommits()
    {
        var picker = TestApp.Show(new SfColorPicker { IsActionButtonsVisible = false });

        // Each popup picker builds its popup a little later than the one loaded before it.
        StandIn.Run(1000);
        picker.IsOpen = true;
        TestApp.Find<SfEntry>(Popup).Text = "#0000FF";
        // With no action buttons the typed colour is staged, not yet committed.
        Assert.Equal(Colors.Red, picker.SelectedColor);
        picker.IsOpen = false;

        // Closing the popup commits the staged Blue.
        Assert.Equal(Colors.Blue, picker.SelectedColor);
    }

    [Fact]
    public void RecentSwatchAndNoColourCellSelect()
    {
        var picker = InlinePalette();
        picker.ShowNoColor = true;
        TapCell(picker, 0, 0);
        TapCell(picker, 0, 2);
        var recent = TestApp.Find<RecentColorsView>(picker);
        Assert.True(recent.IsVisible);

        // The recent row holds [cell 2, Dark]. (45, 27) is its second swatch.
        StandIn.Tap(recent, new Point(45, 27));
        Assert.Equal(Dark, picker.SelectedColor);

        StandIn.Tap(TestApp.Find<NoColorView>(picker), new Point(15, 27));
        Assert.Equal(Colors.Transparent, picker.SelectedColor);
        // The no-colour cell selects Transparent but adds nothing to the recent row, which keeps
        // its two colours.
        Assert.Equal(2, RecentColors(picker).Count);

        picker.ClearRecentColors();
        Assert.Empty(RecentColors(picker));
        // Clearing the recent colours also hides their row.
        Assert.False(recent.IsVisible);
    }

    [Fact]
    public void ModeSwitcherAndPaletteColoursRefreshTheView()
    {
        var picker = TestApp.Show(new SfColorPicker { IsInline = true });
        var paletteStack = TestApp.Find<ColorPaletteView>(picker).Parent as VisualElement;
        // An inline picker starts in spectrum mode, so the palette is hidden.
        Assert.False(paletteStack!.IsVisible);

        StandIn.PointerRelease(TestApp.FindVisible<ColorModeSwitchBorder>(picker));
        Assert.Equal(ColorPickerMode.Palette, picker.ColorMode);
        Assert.True(paletteStack.IsVisible);

        // The added colour goes after the existing ones. It lands at row 1, column 0 of a
        // ten-column palette, which makes it the eleventh cell, and the tap finds it only if the
        // cells were rebuilt.
        picker.PaletteColors.Add(Colors.Teal);
        TapCell(picker, 1, 0);
        Assert.Equal(Applied(Colors.Teal), picker.SelectedColor);

        picker.ColorMode = ColorPickerMode.Spectrum;
        Assert.False(paletteStack.IsVisible);
    }

    [Fact]
    public void StyleAndAppResourcesReachThePicker()
    {
        var resources = new ResourceDictionary
        {
            ["SfColorPickerPopupBackground"] = new SolidColorBrush(Colors.Yellow),
            ["SfColorPickerApplyButtonTextColor"] = Colors.Green,
            ["SfColorPickerSelectionIndicatorStroke"] = Colors.Orange,
            ["SfColorPickerAlphaSliderBackground"] = Colors.Gray,
        };
        // The resources reach the picker's style when it is shown, and the default text, such as
        // "Apply", stays where no key overrides it.
        var picker = TestApp.Show(new SfColorPicker { IsInline = true }, resources);

        Assert.Equal(Colors.Yellow, ((SolidColorBrush)picker.PopupBackground).Color);
        Assert.Equal(Colors.Orange, picker.SelectionIndicatorStroke);
        Assert.Equal(Colors.Green, picker.ApplyButtonLabelStyle.TextColor);
        Assert.Equal(Colors.Gray, picker.AlphaSliderTrackBackground);
        Assert.Equal("Apply", ByAutomationId<SfButton>(picker, "ApplyColorSelectionButton").Text);

        // Changing an app resource after the picker is shown still reaches the label in the input
        // view.
        Application.Current!.Resources["SfColorPickerSpectrumInputViewTextColor"] = new SolidColorBrush(Colors.Green);
        Assert.Equal(Colors.Green, TestApp.Find<SfLabel>(TestApp.Find<ColorInputView>(picker), label => label.Text == "H").TextColor);
    }
}
