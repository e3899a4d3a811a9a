// Stand-in for the outside package Syncfusion.Maui.Core (namespace Internals): the listener
// contracts that SfView's platform calls, their event data, semantics and binding helpers.
using Microsoft.Maui.Controls.Internals;

namespace Syncfusion.Maui.Core.Internals
{
    public enum PointerActions
    {
        Pressed,
        Moved,
        Released,
        Cancelled,
        Exited
    }

    public class PointerEventArgs
    {
        readonly Element source;

        public PointerEventArgs(Element source, PointerActions action, Point touchPoint)
        {
            this.source = source;
            Action = action;
            TouchPoint = touchPoint;
        }

        public PointerActions Action { get; }

        /// <summary>The point in the coordinates of the view that the listener belongs to.</summary>
        public Point TouchPoint { get; }

        /// <summary>The point in the coordinates of <paramref name="relativeTo"/>, or null when it
        /// is not laid out under the source view.</summary>
        public Point? GetPosition(Element relativeTo)
        {
            double x = TouchPoint.X, y = TouchPoint.Y;
            for (var element = relativeTo; element != source; element = element.Parent)
            {
                if (element is not VisualElement visual)
                {
                    return null;
                }
                x -= visual.X + visual.TranslationX;
                y -= visual.Y + visual.TranslationY;
            }
            return new Point(x, y);
        }
    }

    public interface ITouchListener
    {
        void OnTouch(PointerEventArgs e);
    }

    public static class TouchListenerExtensions
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, List<ITouchListener>> listeners = new();

        internal static List<ITouchListener> GetTouchListeners(View view) => listeners.GetOrCreateValue(view);

        /// <summary>Has the platform report touches on any view to the listener.</summary>
        public static void AddTouchListener(this View view, ITouchListener listener) => GetTouchListeners(view).Add(listener);

        public static void RemoveTouchListener(this View view, ITouchListener listener) => GetTouchListeners(view).Remove(listener);
    }

    public interface IGestureListener
    {
    }

    public class TapEventArgs
    {
        public TapEventArgs(Point tapPoint) => TapPoint = tapPoint;

        public Point TapPoint { get; }
    }

    public interface ITapGestureListener : IGestureListener
    {
        void OnTap(TapEventArgs e);
    }

    public enum KeyboardKey
    {
        Left,
        Up,
        Right,
        Down,
        Space,
        Enter,
        Escape
    }

    public class KeyEventArgs
    {
        public KeyEventArgs(KeyboardKey key) => Key = key;

        public KeyboardKey Key { get; }
    }

    public interface IKeyboardListener
    {
        bool CanBecomeFirstResponder { get; }

        void OnKeyDown(KeyEventArgs args);

        void OnKeyUp(KeyEventArgs args);
    }

    public static class BindingHelper
    {
        /// <summary>A binding to <paramref name="propertyName"/> of the source, read through
        /// <paramref name="getter"/> and renewed when the source raises a change of that name.</summary>
        public static BindingBase CreateBinding<TSource, TProperty>(string propertyName, Func<TSource, TProperty> getter,
            IValueConverter? converter = null, BindingMode mode = BindingMode.Default, string? stringFormat = null,
            object? converterParameter = null, object? source = null)
        {
            var handlers = new[] { Tuple.Create<Func<TSource, object?>, string>(s => s, propertyName) };
            return new TypedBinding<TSource, TProperty>(s => (getter(s), true), null, handlers!)
            {
                Mode = mode,
                Converter = converter,
                ConverterParameter = converterParameter,
                StringFormat = stringFormat,
                Source = source,
            };
        }
    }
}

namespace Syncfusion.Maui.Graphics.Internals
{
    public class SemanticsNode
    {
        public int Id { get; set; }

        public Rect Bounds { get; set; }

        public string? Text { get; set; }

        public bool IsTouchEnabled { get; set; }

        public Action<SemanticsNode>? OnClick { get; set; }
    }

    public enum DrawingOrder
    {
        NoDraw,
        AboveContent,
        BelowContent
    }
}
