/*
 * Turns lightly marked-up text into FlowDocument blocks. CreateBlocks splits the text into lines,
 * groups consecutive "- " lines into one bulleted List, and makes every other non-blank line a
 * paragraph. CreateInlines then splits each line at the markup regex into plain, bold and italic
 * runs. SplitLines serves both and treats CRLF, LF, <br> and <br/> as line ends.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

namespace Telvibex.Common.Wpf.Markdown
{
    /// <summary>
    /// Stellt die einfachen Auszeichnungen der Sprachtexte dar: **fett**, &lt;b&gt;fett&lt;/b&gt;, *kursiv*,
    /// Zeilenumbrüche und Aufzählungen mit "- " am Zeilenanfang.
    /// </summary>
    public static class MarkdownHelper
    {
        /// <summary>
        /// The capture group makes Regex.Split keep the matches. Alternatives are tried in order,
        /// so ** is taken as bold before single-star italic. Italic needs a non-space after the
        /// opening star, so "2 * 3 * 4" stays plain.
        /// </summary>
        private static readonly Regex Auszeichnung = new Regex(@"(\*\*.+?\*\*|<b>.+?</b>|\*[^*\s][^*]*?\*)", RegexOptions.Singleline);

        /// <summary>
        /// Fügt den Text als Absätze und Aufzählungen an blocks an.
        /// </summary>
        public static void CreateBlocks(BlockCollection blocks, string markdownText)
        {
            if (string.IsNullOrEmpty(markdownText))
                return;

            List liste = null;
            foreach (var zeile in SplitLines(markdownText))
            {
                if (zeile.StartsWith("- "))
                {
                    if (liste == null)
                    {
                        liste = new List { MarkerStyle = TextMarkerStyle.Disc, Margin = new Thickness(0) };
                        blocks.Add(liste);
                    }

                    var listParagraph = new Paragraph();
                    CreateInlines(listParagraph.Inlines, zeile.Substring(2));
                    liste.ListItems.Add(new ListItem(listParagraph));
                    continue;
                }

                // Any other line, blank ones included, ends the current list, so "- a\n- b\n\n- c"
                // gives two lists.
                liste = null;
                if (zeile.Trim().Length == 0)
                    continue;

                var paragraph = new Paragraph();
                CreateInlines(paragraph.Inlines, zeile);
                blocks.Add(paragraph);
            }
        }

        /// <summary>
        /// Fügt den Text als Runs an inlines an; Zeilen werden umgebrochen, "- " am Zeilenanfang wird ein Aufzählungspunkt.
        /// </summary>
        private static void CreateInlines(InlineCollection inlines, string markdownText)
        {
            if (string.IsNullOrEmpty(markdownText))
                return;

            var zeilen = SplitLines(markdownText);
            for (int i = 0; i < zeilen.Length; i++)
            {
                if (i > 0)
                    inlines.Add(new LineBreak());

                // A line still starting with "- " gets a bullet character, so the list item of "-
                // - x" shows as "• x".
                var zeile = zeilen[i].StartsWith("- ") ? "• " + zeilen[i].Substring(2) : zeilen[i];
                // "a **b** *c*" splits into "a ", "**b**", " ", "*c*" and a trailing empty part,
                // which is skipped.
                foreach (var teil in Auszeichnung.Split(zeile))
                {
                    if (teil.Length == 0)
                        continue;

                    // "****" is not matched by the regex, and the length check keeps it a plain
                    // Run.
                    if (teil.StartsWith("**") && teil.EndsWith("**") && teil.Length > 4)
                        inlines.Add(new Bold(new Run(teil.Substring(2, teil.Length - 4))));
                    else if (teil.StartsWith("<b>") && teil.EndsWith("</b>"))
                        inlines.Add(new Bold(new Run(teil.Substring(3, teil.Length - 7))));
                    else if (teil.StartsWith("*") && teil.EndsWith("*") && teil.Length > 2)
                        inlines.Add(new Italic(new Run(teil.Substring(1, teil.Length - 2))));
                    else
                        inlines.Add(new Run(teil));
                }
            }
        }

        private static string[] SplitLines(string text)
        {
            // A lone "\r" is not a line end, and "<BR>" in capitals is not replaced.
            return text.Replace("\r\n", "\n").Replace("<br>", "\n").Replace("<br/>", "\n").Split(new[] { '\n' }, StringSplitOptions.None);
        }
    }
}
