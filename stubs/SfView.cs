// Stand-in for the outside package Syncfusion.Maui.Core, which no registry serves: the drawn
// base view that the controls derive from. Children are laid out by MAUI's layout code; the
// listeners are kept here for the platform (see Host.cs) to call.
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Core
{
    public class SfView : Layout
    {
        internal readonly List<ITouchListener> TouchListeners = new();
        internal readonly List<IGestureListener> GestureListeners = new();
        internal readonly List<IKeyboardListener> KeyboardListeners = new();

        public DrawingOrder DrawingOrder { get; set; }

        /// <summary>The drawing recorded by the last <see cref="InvalidateDrawable"/>.</summary>
        public IPicture? Drawing { get; private set; }

        protected override ILayoutManager CreateLayoutManager() => new ContentManager(this);

        protected virtual Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            double width = 0, height = 0;
            foreach (var child in Children)
            {
                var size = child.Measure(widthConstraint, heightConstraint);
                width = Math.Max(width, size.Width);
                height = Math.Max(height, size.Height);
            }
            return new Size(width, height);
        }

        protected virtual Size ArrangeContent(Rect bounds)
        {
            foreach (var child in Children)
            {
                child.Arrange(bounds);
            }
            return bounds.Size;
        }

        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }

        /// <summary>Redraws the view: the drawing is recorded, as nothing renders here.</summary>
        public void InvalidateDrawable()
        {
            var canvas = new PictureCanvas(0, 0, (float)Math.Max(Width, 0), (float)Math.Max(Height, 0));
            OnDraw(canvas, new RectF(0, 0, (float)Math.Max(Width, 0), (float)Math.Max(Height, 0)));
            Drawing = canvas.Picture;
        }

        protected virtual List<SemanticsNode>? GetSemanticsNodesCore(double width, double height) => null;

        /// <summary>The nodes that screen readers were last given.</summary>
        public List<SemanticsNode>? SemanticsNodes { get; private set; }

        /// <summary>Has screen readers read the view's nodes again.</summary>
        public void InvalidateSemantics() => SemanticsNodes = GetSemanticsNodesCore(Width, Height);

        public void AddTouchListener(ITouchListener listener) => TouchListeners.Add(listener);

        public void RemoveTouchListener(ITouchListener listener) => TouchListeners.Remove(listener);

        public void AddGestureListener(IGestureListener listener) => GestureListeners.Add(listener);

        public void RemoveGestureListener(IGestureListener listener) => GestureListeners.Remove(listener);

        public void AddKeyboardListener(IKeyboardListener listener) => KeyboardListeners.Add(listener);

        public void RemoveKeyboardListener(IKeyboardListener listener) => KeyboardListeners.Remove(listener);

        class ContentManager : ILayoutManager
        {
            readonly SfView view;

            public ContentManager(SfView view) => this.view = view;

            public Size Measure(double widthConstraint, double heightConstraint) => view.MeasureContent(widthConstraint, heightConstraint);

            public Size ArrangeChildren(Rect bounds) => view.ArrangeContent(bounds);
        }
    }
}
