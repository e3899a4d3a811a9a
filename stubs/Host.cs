// Stand-in for the host platform, which would render on a device: it gives views handlers, lays
// them out, runs the dispatcher and delivers touches, taps, keys and pointer gestures to what the
// views register. Nothing renders. The tests and the example use it.
using System.Reflection;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Host
{
    public static class StandIn
    {
        static readonly MethodInfo SendPointerReleased = typeof(PointerGestureRecognizer).GetMethod("SendPointerReleased", BindingFlags.Instance | BindingFlags.NonPublic)!;

        static readonly DispatcherStandIn dispatcher = new();

        internal static IDispatcher Dispatcher => dispatcher;

        /// <summary>The popups on screen, the newest last.</summary>
        public static List<Syncfusion.Maui.Popup.SfPopup> Popups { get; } = new();

        /// <summary>Makes this thread the platform's main thread, with its dispatcher.</summary>
        public static void Start()
        {
            Popups.Clear();
            dispatcher.Clear();
            // Awaited delays complete on pool threads: enough of them from the start keeps those
            // delays on time while the test runner holds others.
            ThreadPool.SetMinThreads(16, 16);
            DispatcherProvider.SetCurrent(new DispatcherProviderStandIn());
            SynchronizationContext.SetSynchronizationContext(dispatcher);
        }

        /// <summary>Runs the main loop for a while: what was dispatched, what was delayed and
        /// what was awaited runs as it comes due.</summary>
        public static void Run(int milliseconds = 250) => dispatcher.Run(TimeSpan.FromMilliseconds(milliseconds));

        /// <summary>Gives the element and each view under it, now and later, a handler.</summary>
        public static void Attach(Element root)
        {
            Give(root);
            foreach (var descendant in ((IVisualTreeElement)root).GetVisualTreeDescendants())
            {
                if (descendant is Element element)
                {
                    Give(element);
                }
            }
            root.DescendantAdded -= OnDescendantAdded;
            root.DescendantAdded += OnDescendantAdded;
        }

        /// <summary>Lays the view out in a window of the given size.</summary>
        public static void Layout(IView view, double width, double height)
        {
            view.Measure(width, height);
            view.Arrange(new Rect(0, 0, width, height));
        }

        public static void Tap(SfView view, Point point)
        {
            foreach (var listener in view.GestureListeners.OfType<ITapGestureListener>().ToList())
            {
                listener.OnTap(new TapEventArgs(point));
            }
        }

        public static void Touch(View view, PointerActions action, Point point)
        {
            var listeners = view is SfView sfView ? sfView.TouchListeners : TouchListenerExtensions.GetTouchListeners(view);
            foreach (var listener in listeners.ToList())
            {
                listener.OnTouch(new Syncfusion.Maui.Core.Internals.PointerEventArgs(view, action, point));
            }
        }

        /// <summary>A tap on the row of the item in a list view.</summary>
        public static void TapItem(Syncfusion.Maui.ListView.SfListView listView, object item) => listView.OnItemTapped(item);

        /// <summary>The load-more row of a list view reached.</summary>
        public static void LoadMore(Syncfusion.Maui.ListView.SfListView listView) => listView.OnLoadMore();

        /// <summary>A tap on the close button of a chip.</summary>
        public static void CloseChip(Syncfusion.Maui.Core.Chips.SfChip chip) => ((Syncfusion.Maui.Core.Chips.SfChipGroup)chip.Parent.Parent).OnCloseButtonTapped(chip);

        /// <summary>A key pressed and released while the view has focus.</summary>
        public static void Key(SfView view, KeyboardKey key)
        {
            foreach (var listener in view.KeyboardListeners.ToList())
            {
                listener.OnKeyDown(new KeyEventArgs(key));
                listener.OnKeyUp(new KeyEventArgs(key));
            }
        }

        /// <summary>A pointer pressed and released on the view: its pointer recognizers hear the release.</summary>
        public static void PointerRelease(View view)
        {
            foreach (var recognizer in view.GestureRecognizers.OfType<PointerGestureRecognizer>().ToList())
            {
                Func<IElement?, Point?> position = _ => Point.Zero;
                var arguments = SendPointerReleased.GetParameters().Select((p, i) => i switch
                {
                    0 => view,
                    1 => position,
                    _ => p.DefaultValue,
                }).ToArray();
                SendPointerReleased.Invoke(recognizer, arguments);
            }
        }

        static void OnDescendantAdded(object? sender, ElementEventArgs e) => Give(e.Element);

        static void Give(Element element)
        {
            if (element is IView view && element.Handler == null)
            {
                element.Handler = new StandInHandler();
                foreach (var child in ((IVisualTreeElement)element).GetVisualTreeDescendants().OfType<Element>())
                {
                    Give(child);
                }
            }
        }
    }

    /// <summary>The handler that the platform would give a view: it measures and arranges the view's
    /// children through MAUI's layout code and renders nothing.</summary>
    public class StandInHandler : ViewHandler<IView, object>
    {
        public StandInHandler() : base(new PropertyMapper<IView, StandInHandler>(), Commands)
        {
        }

        static readonly CommandMapper<IView, StandInHandler> Commands = new()
        {
            [nameof(IView.Focus)] = (handler, view, request) =>
            {
                view.IsFocused = true;
                (request as FocusRequest)?.TrySetResult(true);
            },
            [nameof(IView.Unfocus)] = (handler, view, request) => view.IsFocused = false,
        };

        protected override object CreatePlatformView() => new object();

        public override Size GetDesiredSize(double widthConstraint, double heightConstraint)
        {
            if (VirtualView is ICrossPlatformLayout layout)
            {
                return layout.CrossPlatformMeasure(widthConstraint, heightConstraint);
            }
            return new Size(Math.Max(VirtualView.Width, 0), Math.Max(VirtualView.Height, 0));
        }

        public override void PlatformArrange(Rect frame)
        {
            if (VirtualView is ICrossPlatformLayout layout)
            {
                layout.CrossPlatformArrange(new Rect(Point.Zero, frame.Size));
            }
        }
    }

    class DispatcherProviderStandIn : IDispatcherProvider
    {
        public IDispatcher? GetForCurrentThread() => StandIn.Dispatcher;
    }

    /// <summary>The platform's main loop: dispatched work, delayed work and awaited continuations
    /// wait in one queue until <see cref="StandIn.Run"/> runs them on the caller's thread.</summary>
    class DispatcherStandIn : SynchronizationContext, IDispatcher
    {
        readonly List<(DateTime Due, Action Action)> queue = new();

        public bool IsDispatchRequired => false;

        public void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        public bool Dispatch(Action action) => DispatchDelayed(TimeSpan.Zero, action);

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            lock (queue)
            {
                queue.Add((DateTime.UtcNow + delay, action));
            }
            return true;
        }

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The host stand-in has no timers.");

        public override void Post(SendOrPostCallback callback, object? state) => Dispatch(() => callback(state));

        public override void Send(SendOrPostCallback callback, object? state) => callback(state);

        public void Run(TimeSpan duration)
        {
            var end = DateTime.UtcNow + duration;
            while (true)
            {
                Action? next = null;
                lock (queue)
                {
                    var index = queue.FindIndex(item => item.Due <= DateTime.UtcNow);
                    if (index >= 0)
                    {
                        next = queue[index].Action;
                        queue.RemoveAt(index);
                    }
                }
                if (next != null)
                {
                    next();
                }
                else if (DateTime.UtcNow >= end)
                {
                    return;
                }
                else
                {
                    Thread.Sleep(5);
                }
            }
        }
    }
}
