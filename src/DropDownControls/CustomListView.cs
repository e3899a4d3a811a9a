/*
 * Defines a list view subclass whose constructor gives it an empty style targeting its own type.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    internal class CustomListView:SfListView
    {
        public CustomListView()
        {
            Style = new Style(typeof(CustomListView));
        }
    }
}
