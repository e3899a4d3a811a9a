/*
 * Builds the spectrum mode's hue control: an SfSlider laid over a gradient track, plus a preview
 * cell showing the pending color over a checkerboard. Hue changes flow in both directions.
 * Dragging the thumb runs Slider_ValueChanged, which keeps the pending color's saturation, value
 * and alpha, swaps in the new hue, writes the color back to the picker and tells the picker
 * through IColorPicker. The picker calls OnInternalSelectedColorChanged to move the thumb; the
 * isUpdatingSlider flag stops that move from being written back as a new color. UnsubscribeEvents
 * detaches the slider handler and drops the content.
 */
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The hue slider of the spectrum mode: a slider from 0 to 360 over a rainbow track, with a
    /// preview of the pending color beside it. A hue change goes back to the picker.
    /// </summary>
    internal class HueSlider : ContentView
    {
        #region Fields

        /// <summary>
        /// The picker supplies every size and style used here, and it owns the pending color that
        /// this view both reads and writes.
        /// </summary>
        private readonly SfColorPicker colorPicker;
        private readonly SfSlider slider;
        private readonly SfBorder colorPreview;
        /// <summary>
        /// Filled with the pending color and placed above the checkerboard squares, so a color with
        /// reduced alpha lets the squares show through in the preview.
        /// </summary>
        private readonly SfBoxView overlayBox;
        /// <summary>
        /// Draws the rainbow gradient; the slider's own track fills are transparent, so this box is
        /// what the user sees under the thumb.
        /// </summary>
        private readonly SfBoxView hueTrack;
        /// <summary>
        /// True only while this class sets slider.Value itself, so that Slider_ValueChanged ignores
        /// the change instead of writing a color back to the picker.
        /// </summary>
        private bool isUpdatingSlider;

        #endregion

        #region Constructors

        public HueSlider(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            AutomationId = nameof(HueSlider);
            SemanticProperties.SetDescription(this, "Drag To Change The Hue Slider Value");
            slider = new SfSlider
            {
                Minimum = 0,
                Maximum = 360,
                ShowLabels = false,
                ShowTicks = false,
                ShowDividers = false,
                Orientation = SliderOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                WidthRequest = colorPicker.SliderWidthRequest,
                ThumbOverlayStyle = new SliderThumbOverlayStyle { Radius = 12 },
                TrackStyle = new SliderTrackStyle { ActiveFill = Colors.Transparent, InactiveFill = Colors.Transparent }
            };
            // Ten units narrower than the slider and start-aligned; it shares one grid cell with
            // the slider, so the gradient lies directly beneath it.
            hueTrack = new SfBoxView
            {
                WidthRequest = colorPicker.SliderWidthRequest - 10,
                HeightRequest = colorPicker.SliderHeightRequest,
                CornerRadius = new CornerRadius(20),
                HorizontalOptions = LayoutOptions.Start
            };
            overlayBox = new SfBoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = colorPicker.InternalSelectedColor
            };
            colorPreview = new SfBorder
            {
                StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(2, 2, 0, 0) },
                HeightRequest = colorPicker.ColorPreviewBorderHeightRequest,
                WidthRequest = colorPicker.ColorPreviewBorderWidthRequest,
                StrokeThickness = 0,
                Padding = 0,
            };
            // Must run after colorPreview exists, because it reads the preview's requested size to
            // count squares and replaces the preview's content; it also paints the hue track for
            // the first time.
            CreateCheckerboardPatternForPreview();
            var trackContainer = new SfGrid { HorizontalOptions = LayoutOptions.Start };
            trackContainer.Children.Add(hueTrack);
            trackContainer.Children.Add(slider);
            // The track column takes the remaining width, and the preview gets a fixed 40-unit
            // column at the end.
            var container = new SfGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(40) }
                }
            };
            container.Add(trackContainer, 0, 0);
            container.Add(colorPreview, 1, 0);
            Content = container;
            UpdateSliderProperties();
            OnInternalSelectedColorChanged();
            // Subscribed last, so the property setup and the initial thumb placement above cannot
            // trigger a write-back to the picker.
            slider.ValueChanged += Slider_ValueChanged;
        }

        #endregion

        #region Private Methods

        private void UpdateHueTrack()
        {
            var stops = new GradientStopCollection();
            // Adds seven stops at hues 0, 60, ..., 360, each placed at hue/360 along the track, at
            // full saturation and value. For example, hue 120 sits one third of the way along.
            for (int hue = 0; hue <= 360; hue += 60)
            {
                stops.Add(new GradientStop(ColorConverter.HsvToRgb(hue, 100, 100, 255), hue / 360f));
            }
            bool isRtl = colorPicker.IsRTL;
            // In right-to-left layouts the start and end points swap, so hue 0 is drawn at the
            // right edge to match the slider's direction.
            hueTrack.Background = new LinearGradientBrush(stops, new Point(isRtl ? 1 : 0, 0.5), new Point(isRtl ? 0 : 1, 0.5));
        }

        private void Slider_ValueChanged(object? sender, SliderValueChangedEventArgs e)
        {
            if (isUpdatingSlider)
            {
                return;
            }
            // Saturation, value and alpha stay; only the hue of the pending color changes.
            var hsv = ColorConverter.RgbToHsv(colorPicker.InternalSelectedColor);
            // The flag is raised only for the duration of the assignment, so the picker can tell
            // that this change came from the hue slider.
            colorPicker.isUpdatingFromSlider = true;
            colorPicker.InternalSelectedColor = ColorConverter.HsvToRgb(e.NewValue, hsv.S, hsv.V, hsv.A);
            colorPicker.isUpdatingFromSlider = false;
            // Refreshes the preview at once from the color just written, rather than waiting for a
            // callback.
            overlayBox.BackgroundColor = colorPicker.InternalSelectedColor;
            (colorPicker as IColorPicker).UpdateHueSliderChanges();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Moves the thumb to the hue of the pending color, without writing the color back.
        /// </summary>
        internal void OnInternalSelectedColorChanged()
        {
            var hsv = ColorConverter.RgbToHsv(colorPicker.InternalSelectedColor);
            // A gray has no hue of its own, so the thumb stays where it is.
            if (hsv.S > 0 && hsv.V > 0)
            {
                isUpdatingSlider = true;
                // The thumb jumps to the color's hue, which ranges from 0 to 360 to match the
                // slider's range.
                slider.Value = hsv.H;
                isUpdatingSlider = false;
            }
            // Runs even for grays, so the preview always matches the pending color while the thumb
            // keeps its position.
            overlayBox.BackgroundColor = colorPicker.InternalSelectedColor;
        }

        /// <summary>
        /// Copies the picker's current width, thumb appearance and track height onto the slider and
        /// the gradient box. A null thumb fill becomes transparent.
        /// </summary>
        internal void UpdateSliderProperties()
        {
            slider.WidthRequest = colorPicker.SliderWidthRequest;
            slider.ThumbStyle = new SliderThumbStyle
            {
                Fill = colorPicker.SliderThumbFill ?? Brush.Transparent,
                Stroke = colorPicker.SliderThumbStroke,
                StrokeThickness = colorPicker.SliderThumbStrokeThickness,
                Radius = colorPicker.SliderThumbRadius,
            };
            // Keeps the invisible slider track as thick as the drawn hue track.
            slider.TrackStyle.ActiveSize = colorPicker.SliderHeightRequest;
            slider.TrackStyle.InactiveSize = colorPicker.SliderHeightRequest;
            // Keeps the same ten-unit narrowing that the constructor applies.
            hueTrack.WidthRequest = colorPicker.SliderWidthRequest - 10;
            hueTrack.HeightRequest = colorPicker.SliderHeightRequest;
        }

        /// <summary>
        /// Lays the checkered pattern under the preview, so that a transparent color shows through.
        /// </summary>
        internal void CreateCheckerboardPatternForPreview()
        {
            var grid = new SfGrid();
            int boxSize = 5;
            // Integer division drops partial squares: a 42 by 23 preview gives 8 columns and 4
            // rows of 5-unit squares, and the overlay still covers the leftover strip.
            int colCount = (int)(colorPreview.WidthRequest / boxSize);
            int rowCount = (int)(colorPreview.HeightRequest / boxSize);
            for (int i = 0; i < colCount; i++)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    // All squares share one grid cell and are positioned by translation. The
                    // colors alternate on (i + j) parity, and in RTL the column order is mirrored
                    // so the pattern starts at the right edge.
                    grid.Children.Add(new SfBoxView()
                    {
                        WidthRequest = boxSize,
                        HeightRequest = boxSize,
                        BackgroundColor = (i + j) % 2 == 0 ? Colors.LightGray : colorPicker.AlphaSliderTrackBackground,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Start,
                        TranslationX = (colorPicker.IsRTL ? colCount - 1 - i : i) * boxSize,
                        TranslationY = j * boxSize
                    });
                }
            }
            (overlayBox.Parent as SfGrid)?.Children.Remove(overlayBox);
            // The same overlay is reused each time the pattern is rebuilt, so it is detached from
            // the old grid first. It is added last so that it draws above the squares.
            grid.Children.Add(overlayBox);
            colorPreview.Content = grid;
            // Redraws the gradient here as well, so a rebuild after an RTL change also flips the
            // hue track.
            UpdateHueTrack();
        }

        internal void UnsubscribeEvents()
        {
            slider.ValueChanged -= Slider_ValueChanged;
            Content = null;
        }

        #endregion
    }
}
