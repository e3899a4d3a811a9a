/*
 * Forwards touches on a view to the owning drop-down. Assigning View, a bindable property,
 * registers this object as that view's touch listener through the change callback. Each released
 * pointer then calls OnNoResultsFoundTouched on the drop-down passed to the constructor.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    internal class NoResultsFoundTouch : Element, ITouchListener
    {
        internal static readonly BindableProperty ViewProperty = BindableProperty.Create(nameof(View),
               typeof(View), typeof(NoResultsFoundTouch), default(View), propertyChanged: OnViewPropertyChanged);

        private DropDownListBase? dropDownListBase;

        internal View View
        {
            get
            {
                return (View)GetValue(ViewProperty);
            }
            set
            {
                SetValue(ViewProperty, value);
            }
        }


        static void OnViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NoResultsFoundTouch touchListener)
            {
                touchListener.UpdateTouchListener();
            }
        }

        public NoResultsFoundTouch(DropDownListBase dropDown)
        {
            dropDownListBase = dropDown;
        }

        /// <summary>
        /// A null View registers nothing; each newly assigned view is added as a listener target
        /// when the property changes.
        /// </summary>
        void UpdateTouchListener()
        {
            if (View != null)
            {
                View.AddTouchListener(this);
            }
        }

        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Released)
                dropDownListBase?.OnNoResultsFoundTouched();
        }
    }
}
