using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.Inputs
{
    internal class AlphaSlider : ContentView
    {
        #region Fields
        /// <summary>
        /// Reference to the primary <see cref="SfColorPicker"/> instance utilizing this theme.
        /// </summary>
        private readonly SfColorPicker colorPicker;

        /// <summary>
        /// The primary slider control used for alpha (opacity) adjustment.
        /// </summary>
        private readonly SfSlider slider;

        /// <summary>
        /// The main grid container hosting the slider and preview elements.
        /// </summary>
        private readonly SfGrid container;

        /// <summary>
        /// Preview border control for displaying current alpha-adjusted color.
        /// </summary>
        private readonly SfBorder colorPreview;

        /// <summary>
        /// Grid containing the transparency checkerboard pattern visualization.
        /// </summary>
        private readonly SfGrid transparencyGrid;

        /// <summary>
        /// Box view overlay displaying the current color with applied alpha transparency.
        /// </summary>
        private readonly SfBoxView overlayBox;

        /// <summary>
        /// Indicates whether the layout direction is right-to-left.
        /// </summary>
        private bool isRtl;

        /// <summary>
        /// Gradient overlay providing visual alpha transparency transitions.
        /// </summary>
        private SfBoxView gradientOverlay;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlphaSlider"/> class.
        /// </summary>
        /// <param name="colorPicker">The source color picker instance.</param>
        public AlphaSlider(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            this.isRtl = colorPicker.IsRTL; // Cache flow direction
            AutomationId = nameof(AlphaSlider);
            SemanticProperties.SetDescription(this, "Drag To Change The Alpha Slider Value");
            slider = new SfSlider
            {
                Minimum = 0,
                Maximum = 255,
                ShowLabels = false,
                ShowTicks = false,
                ShowDividers = false,
                Orientation = SliderOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                WidthRequest = colorPicker.SliderWidthRequest,
                ThumbOverlayStyle = new SliderThumbOverlayStyle { Radius = 12 }
            };

            // The pattern and gradient are built into this grid before the slider is added on top,
            // so the slider's transparent track shows them underneath.
            transparencyGrid = new SfGrid
            {
                WidthRequest = colorPicker.SliderWidthRequest - 10,
                HeightRequest = colorPicker.SliderHeightRequest
            };

            // CreateGradientOverlay must follow this call, because building the pattern clears the
            // grid's children.
            CreateCheckerboardPattern();
            CreateGradientOverlay();
            colorPreview = new SfBorder
            {
                StrokeShape = new RoundRectangle()
                {
                    CornerRadius = new CornerRadius(0, 0, 2, 2)
                },
                HeightRequest = colorPicker.ColorPreviewBorderHeightRequest,
                WidthRequest = colorPicker.ColorPreviewBorderWidthRequest,
                Stroke = Colors.Gray,
                Background = Colors.Transparent,
                StrokeThickness = 0,
                Padding = 0,
            };
            overlayBox = new SfBoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = colorPicker.SelectedColor
            };
            // This needs colorPreview and overlayBox to exist already, because it reads the
            // preview size and places the overlay inside the preview.
            CreateCheckerboardPatternForPreview();
            container = new SfGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(40) }
                }
            };

            // Create a container for transparency grid and slider
            var alphaContainer = new SfGrid
            {
                HorizontalOptions = LayoutOptions.Start
            };
            alphaContainer.Children.Add(transparencyGrid);
            // Added after the pattern grid, so the slider draws above it within the same cell.
            alphaContainer.Children.Add(slider);

            container.Add(alphaContainer, 0, 0);
            container.Add(colorPreview, 1, 0);
            Content = container;
            SetupTrackStyle();
            // The slider value is set before ValueChanged is subscribed, so setting the starting
            // value does not write the color back to the picker.
            GetAlphaFromColor();
            // Track user interaction
            slider.ValueChanged += Slider_ValueChanged;
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the checkerboard pattern inside the transparency grid.
        /// </summary>
        private void CreateCheckerboardPattern()
        {
            // Clearing first lets this run again on theme or direction changes without piling up
            // old cells. It also removes the gradient overlay, which is why CreateGradientOverlay
            // must always run after it.
            transparencyGrid.Children.Clear();

            int rows = 3;
            double boxHeight = colorPicker.SliderHeightRequest / rows;

            // Each column is 5 wide and the cells sit edge to edge across the whole grid. A
            // 200-wide slider gives a 190-wide grid, 38 columns of 5, covering 0 to 190. A width
            // under 5 gives zero columns and no pattern.
            int colCount = (int)(transparencyGrid.WidthRequest / 5.0);
            for (int i = 0; i < colCount; i++)
            {
                for (int j = 0; j < rows; j++)
                {
                    var checkerBox = new SfBoxView()
                    {
                        WidthRequest = 5,
                        HeightRequest = boxHeight,
                        BackgroundColor = (i + j) % 2 == 0 ? Colors.LightGray : colorPicker.AlphaSliderTrackBackground,
                        CornerRadius = new CornerRadius(4),
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Start
                    };

                    // Cells are placed by translation, not by grid rows or columns, so all of them
                    // share the grid's single cell and stack from the top-left corner.
                    checkerBox.TranslationX = i * 5;
                    checkerBox.TranslationY = j * boxHeight;

                    transparencyGrid.Children.Add(checkerBox);
                }
            }
        }
        /// <summary>
        /// Creates a gradient overlay that shows transparency from the current color.
        /// </summary>
        private void CreateGradientOverlay()
        {
            gradientOverlay = new SfBoxView()
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                CornerRadius = new CornerRadius(20),
            };
            // Added after the checker cells, so the gradient is drawn on top of them and the
            // pattern shows through its transparent end.
            transparencyGrid.Children.Add(gradientOverlay);
            UpdateGradientOverlay();
        }
        /// <summary>
        /// Updates the gradient overlay to show the transition from transparent to opaque version of the current color.
        /// </summary>
        private void UpdateGradientOverlay()
        {
            // Get current RGB from selected color
            var rgb = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);

            // Create opaque and transparent versions of the current color
            var opaqueColor = ColorConverter.RgbaToColor((byte)rgb.R, (byte)rgb.G, (byte)rgb.B, 255);
            var transparentColor = ColorConverter.RgbaToColor((byte)rgb.R, (byte)rgb.G, (byte)rgb.B, 0);
            // This reads the picker's direction again rather than the cached field, so the
            // gradient follows the current direction even when the field is out of date.
            bool isRtl = colorPicker.IsRTL;
            // Set gradient overlay
            if (gradientOverlay != null)
            {
                gradientOverlay.Background = new LinearGradientBrush()
                {
                    StartPoint = new Point(isRtl ? 1 : 0, 0.5),
                    EndPoint = new Point(!isRtl ? 1 : 0, 0.5),
                    GradientStops = new GradientStopCollection()
                    {
                        new GradientStop(transparentColor, 0.0f),
                        new GradientStop(opaqueColor, 1.0f)
                    }
                };
            }
        }
        /// <summary>
        /// Configures track and thumb styles for alpha slider appearance.
        /// </summary>
        private void SetupTrackStyle()
        {
            slider.TrackStyle = new SliderTrackStyle
            {
                ActiveFill = Colors.Transparent,
                InactiveFill = Colors.Transparent,
                ActiveSize = colorPicker.SliderHeightRequest,
                InactiveSize = colorPicker.SliderHeightRequest,
            };

            slider.ThumbStyle = new SliderThumbStyle
            {
                Fill = colorPicker.SliderThumbFill ?? Brush.Transparent,
                Stroke = colorPicker.SliderThumbStroke,
                StrokeThickness = colorPicker.SliderThumbStrokeThickness,
                Radius = colorPicker.SliderThumbRadius,
            };
        }

        /// <summary>
        /// Initializes the slider value based on the current alpha component of the selected color.
        /// </summary>
        private void GetAlphaFromColor()
        {
            RGBA rgba = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);
            slider.Value = rgba.A;
        }

        /// <summary>
        /// Handles alpha slider value changes and updates the color accordingly.
        /// </summary>
        private void Slider_ValueChanged(object sender, SliderValueChangedEventArgs e)
        {
            // The slider range is 0 to 255, so the cast fits in a byte; a fractional value is
            // truncated, for example 127.9 becomes 127.
            byte alpha = (byte)e.NewValue;
            RGBA rgba = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);
            // Only the alpha channel changes; red, green and blue come from the picker's current
            // color.
            Color newColor = ColorConverter.RgbaToColor((byte)rgba.R, (byte)rgba.G, (byte)rgba.B, alpha);
            // The flag is set only for this one assignment, so the picker can tell that the change
            // came from this slider.
            colorPicker.isUpdatingFromSlider = true;
            colorPicker.InternalSelectedColor = newColor;
            colorPicker.isUpdatingFromSlider = false;
            (colorPicker as IColorPicker)?.UpdateAlphaSliderChanges();
        }

        #endregion
        #region Internal Methods

        /// <summary>
        /// Updates the alpha slider appearance and preview color when the selected color changes.
        /// </summary>
        internal void OnInternalSelectedColorChanged()
        {
            RGBA rgba = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);
            // Setting Value here can raise ValueChanged and write the same alpha back to the
            // picker, which ties this method to the flag handling in Slider_ValueChanged.
            slider.Value = rgba.A;
            UpdateGradientOverlay();
            UpdatePreviewColorBorder();
        }

        /// <summary>
        /// Updates slider dimensions and visual properties to match the current theme settings.
        /// </summary>
        internal void UpdateSliderProperties()
        {
            slider.WidthRequest = colorPicker.SliderWidthRequest;
            transparencyGrid.HeightRequest = colorPicker.SliderHeightRequest;
            slider.ThumbStyle.Fill = colorPicker.SliderThumbFill ?? Brush.Transparent;
            slider.ThumbStyle.Stroke = colorPicker.SliderThumbStroke;
            slider.ThumbStyle.StrokeThickness = colorPicker.SliderThumbStrokeThickness;
            slider.ThumbStyle.Radius = colorPicker.SliderThumbRadius;
            slider.TrackStyle.ActiveSize = colorPicker.SliderHeightRequest;
            slider.TrackStyle.InactiveSize = colorPicker.SliderHeightRequest;
            // The grid stays 10 narrower than the slider, matching the constructor. This does not
            // rebuild the checker cells; that needs UpdateAlphaSliderBackground.
            transparencyGrid.WidthRequest = colorPicker.SliderWidthRequest - 10;
            transparencyGrid.HeightRequest = colorPicker.SliderHeightRequest;
            colorPreview.WidthRequest = colorPicker.ColorPreviewBorderWidthRequest;
            colorPreview.HeightRequest = colorPicker.ColorPreviewBorderHeightRequest;
        }

        /// <summary>
        /// Updates the slider layout and checkered background after a flow direction change.
        /// </summary>
        internal void UpdateFlowDirection()
        {
            this.isRtl = colorPicker.IsRightToLeft();
            UpdateAlphaSliderBackground();
        }

        /// <summary>
        /// Updates the preview overlay color to match the currently selected color.
        /// </summary>
        private void UpdatePreviewColorBorder()
        {
            // The preview only follows the working color when the picker is inline or has no
            // action buttons. Otherwise it keeps the committed SelectedColor until
            // UpdatePreviewColor runs.
            if (this.colorPicker.IsInline || !colorPicker.IsActionButtonsVisible)
            {
                overlayBox.BackgroundColor = colorPicker.InternalSelectedColor;
            }
        }

        /// <summary>
        /// Updates the overlay color to match the currently selected color.
        /// </summary>
        internal void UpdatePreviewColor()
        {
            overlayBox.BackgroundColor = colorPicker.SelectedColor;
        }

        /// <summary>
        /// Updates theme-specific alpha slider background when SliderTrackBackground changes.
        /// </summary>
        internal void UpdateAlphaSliderBackground()
        {
            // Order matters: the rebuild clears every child, including the old gradient overlay,
            // so the overlay is created again afterwards.
            CreateCheckerboardPattern();
            CreateGradientOverlay();
        }
        /// <summary>
        /// Updates the thumb's visual appearance for Liquid Glass effect.
        /// </summary>
        /// <param name="isLiquidGlassEnabled">Specifies whether the Liquid Glass effect is applied.</param>
        internal void UpdateLiquidGlassEffects(bool isLiquidGlassEnabled)
        {
            slider.EnableLiquidGlassEffect = isLiquidGlassEnabled;
            if (!isLiquidGlassEnabled)
            {
                slider.ThumbStyle.Fill = colorPicker.SliderThumbFill ?? Brush.Transparent;
            }
            else if (isLiquidGlassEnabled && colorPicker.SliderThumbFill != Brush.Transparent)
            {
                // Update thumb style for Liquid Glass effect
                slider.ThumbStyle.Fill = colorPicker.SliderThumbFill;
            }

            slider.ThumbStyle.Stroke = colorPicker.SliderThumbStroke;
            slider.ThumbStyle.StrokeThickness = colorPicker.SliderThumbStrokeThickness;
            // With the effect on, the thumb is 6 larger, and the slider and pattern move outward
            // by 6 on each side to make room for it. For example, a radius of 10 becomes 16.
            slider.ThumbStyle.Radius = isLiquidGlassEnabled ? colorPicker.SliderThumbRadius + 6 : colorPicker.SliderThumbRadius;

            slider.TrackStyle.ActiveFill = Colors.Transparent;
            slider.TrackStyle.InactiveFill = Colors.Transparent;
            slider.TrackStyle.ActiveSize = colorPicker.SliderHeightRequest;
            slider.TrackStyle.InactiveSize = colorPicker.SliderHeightRequest;
            this.slider.Margin = isLiquidGlassEnabled ? new Thickness(-6, 0) : new Thickness(0);
            this.transparencyGrid.Margin = isLiquidGlassEnabled ? new Thickness(-6, 0) : new Thickness(0);
        }
        private void CreateCheckerboardPatternForPreview()
        {
            var grid = new SfGrid();

            double width = colorPreview.WidthRequest;
            double height = colorPreview.HeightRequest;

            int boxSize = 5;
            // Both counts truncate. A preview 40 wide and 30 high gives 8 columns and 6 rows. If
            // the height is under 5, rowCount is 0, so rowHeight becomes infinite or NaN, but then
            // no rows are drawn.
            int colCount = (int)(width / boxSize);
            int rowCount = (int)(height / boxSize);

            // Rows step by height divided by rowCount while each box stays 5 tall, so a height
            // that is not a multiple of 5 leaves small gaps between rows.
            double rowHeight = height / rowCount;

            for (int i = 0; i < colCount; i++)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    var box = new SfBoxView()
                    {
                        WidthRequest = boxSize,
                        HeightRequest = boxSize,
                        BackgroundColor = (i + j) % 2 == 0 ? Colors.LightGray : colorPicker.AlphaSliderTrackBackground,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Start
                    };

                    box.TranslationX = i * boxSize;
                    box.TranslationY = j * rowHeight;

                    grid.Children.Add(box);
                }
            }
            // The overlay is added last so it draws over the checker boxes, letting its alpha show
            // against the pattern.
            grid.Children.Add(overlayBox);
            colorPreview.Content = grid;
        }
        /// <summary>
        /// Unsubscribes all event handlers from child controls.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            slider.ValueChanged -= Slider_ValueChanged;
            // Removing the content releases the visual tree along with the event handler.
            this.Content = null;
        }
        #endregion
    }
}
