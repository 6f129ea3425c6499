/*
 * A modal dialog for a project's editor, description and name. The three properties read and write
 * the text boxes directly and keep no copy, so the caller fills them before showing the dialog and
 * reads them after OK.
 */
using System.Windows;

namespace PolSelecNew.Ui.Views.Project
{
    public partial class InputProjectDataWindow : Window
    {
        public InputProjectDataWindow()
        {
            InitializeComponent();
            Telvibex.Common.App.UI.UiHelper.MergeWithMainWindowResourceDictionary(Resources);
        }

        public string Bearbeiter
        {
            get => TextBoxBearbeiter.Text;
            set => TextBoxBearbeiter.Text = value;
        }

        public string Beschreibung
        {
            get => TextBoxBeschreibung.Text;
            set => TextBoxBeschreibung.Text = value;
        }

        public string ProjektBezeichnung
        {
            get => TextBoxProjektBezeichnung.Text;
            set => TextBoxProjektBezeichnung.Text = value;
        }

        private void ButtonOk_OnClick(object sender, RoutedEventArgs e)
        {
            // Only OK sets a result. Closing the dialog any other way makes ShowDialog return
            // false.
            DialogResult = true;
        }
    }
}
