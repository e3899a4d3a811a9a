using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;
using System;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Represents a color spectrum view with gradient and selection indicator.
    /// </summary>
    internal class ColorSpectrumView : SfView, ITouchListener
    {
        #region Fields

        /// <summary>
        /// The color picker instance.
        /// </summary>
        private readonly SfColorPicker colorPicker;

        /// <summary>
        /// The spectrum grid.
        /// </summary>
        private readonly SfGrid spectrumGrid;

        /// <summary>
        /// The selection indicator border.
        /// </summary>
        private readonly SfBorder selectionIndicator;

        /// <summary>
        /// The spectrum border.
        /// </summary>
        private readonly SfBorder spectrumBorder;

        /// <summary>
        /// The current hue value.
        /// </summary>
        private double hue;

        /// <summary>
        /// The current saturation value.
        /// </summary>
        private double saturation;

        /// <summary>
        /// The current value (brightness) value.
        /// </summary>
        private double value;

        /// <summary>
        /// The alpha (transparency) value.
        /// </summary>
        private double alpha;

        /// <summary>
        /// Indicates whether the user is currently dragging the selection indicator.
        /// </summary>
        private bool isDragging;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSpectrumView"/> class.
        /// </summary>
        /// <param name="colorPicker">The color picker instance.</param>
        public ColorSpectrumView(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker ?? throw new ArgumentNullException(nameof(colorPicker));

            // The internal colour is synced to the public one before the HSV fields are read, so
            // the spectrum starts from the colour the caller set.
            if (colorPicker.InternalSelectedColor != colorPicker.SelectedColor)
            {
                colorPicker.InternalSelectedColor = colorPicker.SelectedColor;
            }

            var hsv = ColorConverter.RgbToHsv(colorPicker.InternalSelectedColor);
            hue = hsv.H;
            saturation = hsv.S;
            value = hsv.V;
            alpha = hsv.A;

            spectrumGrid = new SfGrid
            {
                InputTransparent = false,
                WidthRequest = 326,
                HeightRequest = 266
            };

            HeightRequest = 290;
            WidthRequest = 350;
            // UpdateGradient runs before the grid is placed into the border and layout, and it
            // reads hue, so the HSV fields must be set first.
            UpdateGradient();
            selectionIndicator = CreateSelectionIndicator();
            spectrumBorder = new SfBorder
            {
                StrokeThickness = 0,
                Content = spectrumGrid
            };

            var absoluteLayout = new AbsoluteLayout
            {
                WidthRequest = 326,
                HeightRequest = 266
            };

            AbsoluteLayout.SetLayoutBounds(spectrumBorder, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(spectrumBorder, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
            absoluteLayout.Children.Add(spectrumBorder);

            // These bounds are a proportional placeholder only; UpdateSelectionIndicatorPosition
            // replaces them with pixel bounds once the grid has a size.
            AbsoluteLayout.SetLayoutBounds(selectionIndicator, new Rect(0.5, 0.5, 20, 20));
            AbsoluteLayout.SetLayoutFlags(selectionIndicator, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
            absoluteLayout.Children.Add(selectionIndicator);

            Add(absoluteLayout);

            spectrumGrid.SizeChanged += SpectrumGrid_SizeChanged;

            // This call sizes the marker from the picker's radius and stroke settings; those sizes
            // drive the centring offsets in UpdateSelectionIndicatorPosition.
            UpdateSelectionIndicator();
            UpdateLiquidGlassCornerRadius(colorPicker.EnableLiquidGlassEffect);

            this.AddTouchListener(this);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the gradient background based on the current hue.
        /// </summary>
        private void UpdateGradient()
        {
            // The gradient layers are rebuilt on every hue change, so the old layers are removed
            // first to keep only one pair in the grid.
            spectrumGrid.Children.Clear();

            // The right or far edge shows the hue at full saturation and brightness; 255 is passed
            // as alpha so the gradient itself is always opaque.
            Color pureHueColor = ColorConverter.HsvToRgb(hue, 100, 100, 255);
            LinearGradientBrush hueGradient;
            // In right-to-left layouts the white-to-hue gradient runs right to left, so the
            // full-saturation side is mirrored.
            if (colorPicker.IsRTL)
            {
                hueGradient = new LinearGradientBrush
                {
                    StartPoint = new Point(1, 0.5),
                    EndPoint = new Point(0, 0.5),
                    GradientStops = new GradientStopCollection
                    {
                        new GradientStop(Colors.White, 0f),
                        new GradientStop(pureHueColor, 1f)
                    }
                };
            }
            else
            {
                hueGradient = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 0.5),
                    EndPoint = new Point(1, 0.5),
                    GradientStops = new GradientStopCollection
                    {
                        new GradientStop(Colors.White, 0f),
                        new GradientStop(pureHueColor, 1f)
                    }
                };
            }

            // This overlay fades from transparent at the top to opaque black at the bottom, which
            // darkens the hue layer to give the brightness axis.
            LinearGradientBrush brightnessGradient = new LinearGradientBrush
            {
                StartPoint = new Point(0.5, 0),
                EndPoint = new Point(0.5, 1),
                GradientStops = new GradientStopCollection
                {
                    new GradientStop(Color.FromArgb("#00FFFFFF"), 0f),
                    new GradientStop(Color.FromArgb("#FF000000"), 1f)
                }
            };

            // The gradient layers ignore input so touches reach the spectrum grid; OnTouch reads
            // its positions relative to that grid.
            var grid = new SfGrid
            {
                InputTransparent = true
            };
            // Order matters: the brightness layer is added second so it draws over the hue layer.
            grid.Children.Add(new SfBoxView { Background = hueGradient });
            grid.Children.Add(new SfBoxView { Background = brightnessGradient });

            spectrumGrid.Children.Add(grid);
        }

        /// <summary>
        /// Creates the selection indicator.
        /// </summary>
        /// <returns>Returns the <see cref="SfBorder"/> representing the selection indicator.</returns>
        private SfBorder CreateSelectionIndicator()
        {
            var innerBorder = new SfBorder
            {
                StrokeShape = new Ellipse(),
                Stroke = Colors.White,
                Background = Colors.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true,
                Padding = 0
            };

            // The outer black ring with the inner white ring keeps the marker visible on both
            // light and dark parts of the spectrum.
            var outerBorder = new SfBorder
            {
                StrokeShape = new Ellipse(),
                StrokeThickness = 2,
                Stroke = Colors.Black,
                Background = Colors.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true,
                Padding = 0,
                Content = innerBorder
            };

            return outerBorder;
        }

        /// <summary>
        /// Updates the position of the selection indicator based on saturation and value.
        /// </summary>
        private void UpdateSelectionIndicatorPosition()
        {
            // Before the first layout the grid has no size, so positioning is skipped;
            // SpectrumGrid_SizeChanged runs it again once a size exists.
            if (spectrumGrid.Width <= 0 || spectrumGrid.Height <= 0)
            {
                return;
            }

            // This is the inverse of UpdateColorFromPosition: saturation 50 and value 75 on a 326
            // by 266 grid place the centre at (163, 66.5).
            double x = (spectrumGrid.Width * saturation / 100);
            double y = (spectrumGrid.Height * (1 - (value / 100)));

            double indicatorWidth = selectionIndicator.WidthRequest;
            double indicatorHeight = selectionIndicator.HeightRequest;

            double left = x - (indicatorWidth / 2);
            double top = y - (indicatorHeight / 2);

            // The marker may hang half its size past any edge, so its centre can reach the grid
            // corners exactly.
            left = Math.Max(-indicatorWidth / 2, Math.Min(left, spectrumGrid.Width - indicatorWidth / 2));
            top = Math.Max(-indicatorHeight / 2, Math.Min(top, spectrumGrid.Height - indicatorHeight / 2));

            AbsoluteLayout.SetLayoutBounds(selectionIndicator, new Rect(left, top, indicatorWidth, indicatorHeight));
            // Flags are reset to None because the constructor set PositionProportional; with those
            // flags left on, the pixel offsets here would be read as proportions.
            AbsoluteLayout.SetLayoutFlags(selectionIndicator, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.None);
        }

        /// <summary>
        /// Updates the color based on the given position.
        /// </summary>
        /// <param name="position">The position to update color.</param>
        private void UpdateColorFromPosition(Point position)
        {
            if (spectrumGrid.Width <= 0 || spectrumGrid.Height <= 0)
            {
                return;
            }

            // The touch point is clamped to the grid, so a drag that leaves the area pins the
            // colour to the nearest edge instead of running past 0 or 100.
            double x = Math.Clamp(position.X, 0, spectrumGrid.Width);
            double y = Math.Clamp(position.Y, 0, spectrumGrid.Height);

            // Saturation grows left to right and value falls top to bottom; on a 326 by 266 grid,
            // a touch at (163, 66.5) gives saturation 50 and value 75.
            saturation = (x / spectrumGrid.Width) * 100;
            value = (100 - (y / spectrumGrid.Height) * 100);
            // Saturation and value are floored at 1, so a touch at the left or bottom edge never
            // yields exactly zero.
            saturation = saturation < 1 ? 1 : saturation;
            value = value < 1 ? 1 : value;

            // Hue and alpha are kept from the last sync, so dragging changes only saturation and
            // brightness and keeps the transparency.
            colorPicker.InternalSelectedColor = ColorConverter.HsvToRgb(hue, saturation, value, alpha);
            UpdateSelectionIndicatorPosition();
            (colorPicker as IColorPicker).UpdateSpectrumChanges(true);
            // While a drag is in progress only the preview is updated; the selection is applied on
            // the final non-dragging update or on a tap.
            if (!isDragging)
            {
                colorPicker.ApplyColorSelection();
            }
        }

        /// <summary>
        /// Gets the corner radius for the spectrum border.
        /// </summary>
        /// <returns>Returns the corner radius value.</returns>
        private double GetSpectrumCornerRadius()
        {
            return 0;
        }

        /// <summary>
        /// Clamps the specified point so that the indicator center does not move outside the rounded rectangle that corresponds to the border corner radius.
        /// </summary>
        /// <param name="p">The desired indicator center.</param>
        /// <param name="w">The width of the spectrum grid.</param>
        /// <param name="h">The height of the spectrum grid.</param>
        /// <param name="r">The border corner radius.</param>
        /// <param name="indicatorRadius">Radius of the selection indicator (half of its width/height).</param>
        /// <returns>The clamped point, kept at least the indicator radius away from each edge.</returns>
        private Point ClampCenterToRoundedRect(Point p, double w, double h, double r, double indicatorRadius)
        {
            double leftInner = indicatorRadius;
            double topInner = indicatorRadius;
            double rightInner = w - indicatorRadius;
            double bottomInner = h - indicatorRadius;

            if (r <= 0)
            {
                return new Point(Math.Clamp(p.X, leftInner, rightInner), Math.Clamp(p.Y, topInner, bottomInner));
            }

            // The indicator centre moves on a rounded rectangle shrunk by the indicator radius, so
            // the corner radius shrinks by the same amount and is never negative.
            double effectiveR = Math.Max(0, r - indicatorRadius);

            double x = Math.Clamp(p.X, leftInner, rightInner);
            double y = Math.Clamp(p.Y, topInner, bottomInner);

            bool inLeft = x < leftInner + effectiveR;
            bool inRight = x > rightInner - effectiveR;
            bool inTop = y < topInner + effectiveR;
            bool inBottom = y > bottomInner - effectiveR;

            // Only a point that lies in both a horizontal and a vertical corner band can fall
            // outside the rounded corner; every other point is already valid after the rectangle
            // clamp.
            if ((!inLeft && !inRight) || (!inTop && !inBottom))
            {
                return new Point(x, y);
            }

            double cx = inLeft ? leftInner + effectiveR : rightInner - effectiveR;
            double cy = inTop ? topInner + effectiveR : bottomInner - effectiveR;

            double dx = x - cx;
            double dy = y - cy;
            double dist = Math.Sqrt(dx * dx + dy * dy);

            // A point farther than the reduced radius from the corner's arc centre is pulled back
            // onto the arc; the dist > 0 check avoids dividing by zero.
            if (dist > effectiveR && dist > 0)
            {
                double scale = effectiveR / dist;
                x = cx + dx * scale;
                y = cy + dy * scale;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Applies the zoom effect to the selection indicator.
        /// </summary>
        /// <param name="zoom">The zoom effect to apply.</param>
        private void ApplyZoom(bool zoom)
        {
            selectionIndicator.Scale = zoom ? 1.2 : 1;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Handles the <see cref="SfColorPicker.InternalSelectedColor"/> changed.
        /// </summary>
        internal void OnInternalSelectedColorChanged()
        {
            // A colour set from outside can change hue as well, so the gradient is rebuilt along
            // with the marker position.
            var hsv = ColorConverter.RgbToHsv(colorPicker.InternalSelectedColor);
            hue = hsv.H;
            saturation = hsv.S;
            value = hsv.V;
            alpha = hsv.A;
            UpdateGradient();
            UpdateSelectionIndicatorPosition();
        }

        /// <summary>
        /// Handles the touch event.
        /// </summary>
        /// <param name="e">The event data.</param>
        public void OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            // A null position means the pointer cannot be mapped onto the grid, and the event is
            // ignored.
            var pos = e.GetPosition(spectrumGrid);
            if (pos is null)
            {
            return;
            }

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    OnTouch(pos.Value, GestureStatus.Started);
                    break;
                case PointerActions.Moved:
                    OnTouch(pos.Value, GestureStatus.Running);
                    break;
                case PointerActions.Released:
                    OnTouch(pos.Value, GestureStatus.Completed);
                    break;
                case PointerActions.Cancelled:
                    OnTouch(pos.Value, GestureStatus.Canceled);
                    break;
            }
        }

        /// <summary>
        /// Configures the selection indicator properties for a given inner border.
        /// </summary>
        /// <param name="innerBorder">The inner <see cref="SfBorder"/> whose size and stroke thickness will be configured.</param>
        private void ConfigureSelectionIndicator(SfBorder? innerBorder)
        {
            if (innerBorder != null)
            {
                innerBorder.HeightRequest = this.colorPicker.SelectionIndicatorRadius * 2;
                innerBorder.WidthRequest = this.colorPicker.SelectionIndicatorRadius * 2;
                innerBorder.StrokeThickness = this.colorPicker.SelectionIndicatorStrokeThickness;
                // The outer ring is 4 larger than the inner one, matching its stroke thickness of
                // 2 on each side; for example, radius 10 gives an inner size of 20 and an outer
                // size of 24.
                selectionIndicator.HeightRequest = innerBorder.HeightRequest + 4;
                selectionIndicator.WidthRequest = innerBorder.WidthRequest + 4;
            }
        }

        /// <summary>
        /// Applies the currently configured selection indicator style, size and border requests.
        /// </summary>
        internal void UpdateSelectionIndicator()
        {
            SfBorder? innerBorder = selectionIndicator.Content as SfBorder;
            if (innerBorder != null)
            {
                ConfigureSelectionIndicator(innerBorder);
                this.UpdateSelectionIndicatorPosition();
            }
        }

        /// <summary>
        /// Handles touch interactions for the spectrum view.
        /// </summary>
        /// <param name="parentPos">The touch position relative to the spectrum grid.</param>
        /// <param name="status">The current gesture status (Started, Running, Completed, Canceled).</param>
        internal void OnTouch(Point parentPos, GestureStatus status)
        {
            // A press updates the colour at once, so a single tap selects a colour even with no
            // movement.
            if (status == GestureStatus.Started)
            {
                isDragging = true;
                colorPicker.isDragging = true;
                ApplyZoom(true);
                UpdateColorFromPosition(parentPos);
            }
            else if (status == GestureStatus.Running)
            {
                // Move events that arrive without a preceding press are ignored.
                if (isDragging)
                {
                    UpdateColorFromPosition(parentPos);
                }
            }
            else if (status == GestureStatus.Completed)
            {
                isDragging = false;
                colorPicker.isDragging = false;
                ApplyZoom(false);
                // When action buttons are shown, the final point of the drag is not reapplied on
                // release; the colour from the last move stays as the preview.
                if (!colorPicker.IsActionButtonsVisible)
                {
                    UpdateColorFromPosition(parentPos);
                }
            }
            else if (status == GestureStatus.Canceled)
            {
                isDragging = false;
                colorPicker.isDragging = false;
                ApplyZoom(false);
                if (!colorPicker.IsActionButtonsVisible)
                {
                    UpdateColorFromPosition(parentPos);
                }
            }
        }

        #region LiquidGlass Implementation

        /// <summary>
        /// Updates corner radius for liquid glass shapes.
        /// </summary>
        /// <param name="isEnabled">A value indicating whether the liquid glass corner radius should be updated.</param>
        private void UpdateLiquidGlassCornerRadius(bool isEnabled)
        {
        }

        /// <summary>
        /// Updates liquid glass effects.
        /// </summary>
        /// <param name="isLiquidGlassEnabled">A value indicating whether liquid glass effects should be applied to the spectrum view.</param>
        internal void UpdateLiquidGlassEffects(bool isLiquidGlassEnabled)
        {
            //Intentionaly left empty
        }

        #endregion LiquidGlass Implementation

        /// <summary>
        /// Event handler for the spectrum grid size changed.
        /// </summary>
        /// <param name="sender">The object which raised the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void SpectrumGrid_SizeChanged(object? sender, EventArgs e)
        {
            UpdateSelectionIndicatorPosition();
        }

        /// <summary>
        /// Unsubscribes the events.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            this.RemoveTouchListener(this);
            if (spectrumGrid != null)
            {
                spectrumGrid.SizeChanged -= SpectrumGrid_SizeChanged;
            }
        }

        #endregion
        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
        }
    }
}
