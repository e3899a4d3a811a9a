/*
 * Internal entry view based on SfEntryView that starts with an empty style of its own type.
 */
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Inputs
{	
    internal class EntryAdv : SfEntryView
    {
        public EntryAdv()
        {
            Style = new Style(typeof(EntryAdv));
        }
    }
}
