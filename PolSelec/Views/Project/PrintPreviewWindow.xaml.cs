/*
 * A print preview that rebuilds its flow document whenever the data context changes. For a
 * PrintPreviewViewModel, it writes one paragraph per chosen criterion with its tree path, and one
 * list item per material in the selection.
 */
using System.Windows;
using System.Windows.Documents;
using PolSelecNew.Ui.ViewModels.Project;

namespace PolSelecNew.Ui.Views.Project
{
    public partial class PrintPreviewWindow : Window
    {
        public PrintPreviewWindow()
        {
            InitializeComponent();
            Telvibex.Common.App.UI.UiHelper.MergeWithMainWindowResourceDictionary(Resources);
            // Filling happens on DataContextChanged, so the caller sets the data context after
            // construction. A context of another type arrives as null and only clears the two
            // lists.
            DataContextChanged += (sender, args) => FillDocument(DataContext as PrintPreviewViewModel);
        }

        private void FillDocument(PrintPreviewViewModel viewModel)
        {
            // Both lists are cleared first, so a second data context replaces the content instead
            // of appending to it.
            SectionKriterien.Blocks.Clear();
            ListWerkstoffe.ListItems.Clear();
            if (viewModel == null)
                return;

            // In the full version, the demo paragraph is taken out of the document; nothing here
            // puts it back.
            if (!viewModel.IsDemoVersion)
                DocumentReader.Document.Blocks.Remove(ParagraphDemo);

            foreach (var kriterium in viewModel.DomainAuswahlkriterien)
            {
                // Each criterion becomes one paragraph: the short name in bold, a line break, then
                // the localised path label followed by GetTreeInfo's text.
                var paragraph = new Paragraph(new Bold(new Run(kriterium.KurzBezeichnung)));
                paragraph.Inlines.Add(new LineBreak());
                paragraph.Inlines.Add(new Run($"{PolSelec.Language.Properties.Resources.AuswahlkriteriumPfad}: {viewModel.GetTreeInfo(kriterium)}"));
                SectionKriterien.Blocks.Add(paragraph);
            }

            foreach (var werkstoff in viewModel.GetWerkstoffeDerAuswahl())
            {
                ListWerkstoffe.ListItems.Add(new ListItem(new Paragraph(new Run(werkstoff.PolSelecFormStoff_Bezeichnung))));
            }
        }
    }
}
