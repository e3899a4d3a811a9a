/*
 * Turns a drop-down item's text into a FormattedString whose spans mark the part that matches the
 * typed search text. The colours, font attributes and font family come from the converter's
 * properties, which are set before binding. In prefix mode, when TextContains is false, each
 * character is compared with the search character at the same index. In contains mode, the text is
 * split into lines and either the first match or every match in each line is highlighted,
 * according to TextHighlightMode. Empty text, and contains mode under OccurrenceMode.None, return
 * the bound value unchanged, and conversion back is not supported.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Microsoft.Maui.Graphics;

    internal class HighlightTextConverter:IValueConverter
    {
        internal string? SearchText { get; set; }

        internal Color HighlightedTextColor { get; set; }

        internal FontAttributes HighlightedTextFontAttributes { get; set; }

        internal Color DropDownItemTextColor { get; set; }

        internal FontAttributes DropDownItemFontAttributes { get; set; }

        internal string? FontFamily { get; set; }

        internal OccurrenceMode TextHighlightMode { get; set; }

        /// <summary>
        /// Chooses contains-mode highlighting; when false, TextHighlightMode is not consulted and
        /// prefix highlighting applies.
        /// </summary>
        internal bool TextContains { get; set; }

        internal string? DelimeterText { get; set; }

        internal bool IsMultiSelectionDelimiter { get; set; }

        internal bool IsAutocomplete { get; set; }

        /// <summary>
        /// Count of leading SearchText characters used in prefix mode; for example, SearchText
        /// "apple" with SelectionStart 3 is matched as "app". When SearchText is shorter than this,
        /// the whole of it is used.
        /// </summary>
        internal int SelectionStart { get; set; }

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A null value leaves the text empty, so the value itself is returned at the end.
            string? text= string.Empty;
            if (value !=null)
                text=  value.ToString();

            if (!string.IsNullOrEmpty(text))
            {
                // Lowercased once here; in prefix mode it is replaced below whenever SearchText is
                // at least SelectionStart characters long.
                var searchText = SearchText?.ToLower();

                FormattedString formattedText = new FormattedString();
                 if (!TextContains)
                {
                    // A null SearchText makes this comparison false and leaves searchText null, so
                    // no character is highlighted.
                    if (SearchText?.Length >= SelectionStart)
                    {
                        searchText = SearchText.Substring(0,SelectionStart).ToLower();
                        // With a delimiter, only the last segment is matched; "red,gr" with
                        // delimiter "," gives "gr", and "red," gives an empty segment.
                        if(IsAutocomplete && IsMultiSelectionDelimiter && DelimeterText!=null)
                        {
                            var splitText = searchText.Split(new string[] { DelimeterText }, StringSplitOptions.None);
                            searchText = splitText[splitText.Length - 1].ToLower();
                        }
                    }
                     // One span per character, each compared case-insensitively with the search
                     // character at the same index. For example, "Banana" against "bar" highlights
                     // "B" and "a", then stops matching because 'n' differs from 'r'.
                     for (int i = 0; i < text.Length; i++)
                    {
                        char c = text[i];
                        if (i < searchText?.Length && char.ToLower(text[i]) == char.ToLower(searchText[i]))
                        {
                            formattedText.Spans.Add(new Span { Text = c.ToString(), TextColor = HighlightedTextColor, FontAttributes = HighlightedTextFontAttributes, FontFamily = FontFamily });
                        }
                        else
                        {
                            formattedText.Spans.Add(new Span { Text = c.ToString(), TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                        }
                    }

                    return formattedText;
                 }
                  // Only the first match in each line is highlighted, and a line without a match
                  // becomes one plain span. Tabs and line breaks are the split points and are
                  // dropped, with a single space span put between lines, so "Red\nGreen" renders
                  // as "Red Green".
                  if (TextHighlightMode == OccurrenceMode.FirstOccurrence && searchText!=null)
                {
                  var lines=  text.Split(new char[] { '\t','\n','\r' }, StringSplitOptions.RemoveEmptyEntries);

                  foreach (var line in lines)
                  {
                    if(line.ToLower().Contains(searchText))
                    {
                      int startIndex = 0;
                      // The index found in the lowercased line is used to cut the original line;
                      // for example, "Dark Red" searched with "red" gives the spans "Dark ", "Red"
                      // and "".
                      int index = line.ToLower().IndexOf(searchText);
                      string startText = line.Substring(startIndex, index);
                      string matchingText= line.Substring(index, searchText.Length);
                      string endText = line.Substring(index + searchText.Length);
                      formattedText.Spans.Add(new Span { Text = startText, TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                      formattedText.Spans.Add(new Span { Text = matchingText, TextColor = this.HighlightedTextColor, FontAttributes = HighlightedTextFontAttributes, FontFamily = FontFamily });
                      formattedText.Spans.Add(new Span { Text = endText, TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily});
                      // Comparison is by reference, so only the last line itself gets no
                      // trailing space, even when an earlier line has the same text.
                      if (!ReferenceEquals(line, lines.Last()))
                      {
                        formattedText.Spans.Add(new Span { Text = " ", TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                      }
                    }
                    else
                    {
                      formattedText.Spans.Add(new Span { Text = line, TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                      if (!ReferenceEquals(line, lines.Last()))
                      {
                        formattedText.Spans.Add(new Span { Text = " ", TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                      }
                    }
                  }
                    return formattedText;
                }

                // Each line is scanned for successive matches, and each search resumes after the
                // previous match, so matches do not overlap: "aaa" with "aa" gives a highlighted
                // "aa" and a plain "a". A null or empty searchText leaves index at -1, so the loop
                // ends at once and the whole line becomes one plain span.
                if (TextHighlightMode == OccurrenceMode.MultipleOccurrence)
                {
                    var lines = text.Split(new char[] { '\t','\n','\r' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        int start = 0;
                        int index = -1;
                        do
                        {
                            if (searchText?.Length != 0 && searchText!=null)
                            {
                            index = line.ToLower().IndexOf(searchText.ToLower(), start);
                            if (index != -1)
                            {
                                if (line.Length >= index + searchText.Length)
                                {
                                string normalText = line.Substring(start, index - start);
                                string matchingText= line.Substring(index, searchText.Length);
                                formattedText.Spans.Add(new Span { Text = normalText, TextColor = DropDownItemTextColor, FontAttributes= DropDownItemFontAttributes, FontFamily = FontFamily });
                                formattedText.Spans.Add(new Span { Text = matchingText, TextColor = HighlightedTextColor, FontAttributes = HighlightedTextFontAttributes, FontFamily = FontFamily });
                                }

                                start = index + searchText.Length;
                            }
                            }
                        }
                        while (index != -1);

                        // Gives the text after the last match, or the whole line when nothing
                        // matched; the other branch yields an empty string.
                        string remainingText = line.Length >= start ? (line.Substring(start)) : line.Substring(line.Length);
                        formattedText.Spans.Add(new Span { Text = remainingText, TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                        if (!ReferenceEquals(line, lines.Last()))
                        {
                            formattedText.Spans.Add(new Span { Text = " ", TextColor = DropDownItemTextColor, FontAttributes = DropDownItemFontAttributes, FontFamily = FontFamily });
                        }
                    }
                    return formattedText;
                }
            }
            // Reached for empty text and for contains mode under OccurrenceMode.None, so the raw
            // value is shown without formatting.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
