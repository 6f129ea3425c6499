/*
 * Backs a print preview for a project. It exposes the project, its file path, the application
 * version, the selected criteria and the usable materials for binding, and its indexer converts
 * centimetre strings to WPF units. The print command takes the document from a FlowDocumentReader
 * passed as the parameter. After the user confirms the dialog, it sends all pages of that document
 * to the default print queue.
 */
using Telvibex.Common.App.Interfaces;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Domain;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.Provider;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PolSelecNew.Ui.ViewModels.Project
{
    public class PrintPreviewViewModel : BaseViewmodel
    {
        #region Fields

        IMainInteractorUi _mainInteractorUi;
        private readonly PolSelec.DataModel.Core.NonDatabase.Project _project;
        private readonly ISoftwareVersionProviderBase _softwareVersionProvider;
        private ICommand _cmdPrint;
        /// <summary>
        /// A fixed culture, so "cm" values in the indexer are parsed with a dot as the decimal
        /// separator whatever the user's locale.
        /// </summary>
        private CultureInfo _numericValueCultureInfo = new CultureInfo("en-GB");
        ILoggingService _loggingService;
        UiHelperAuswahlkriterien _uiHelperAuswahlkriterien;
        #endregion

        #region Konstruktor                
        public PrintPreviewViewModel(PolSelec.DataModel.Core.NonDatabase.Project project)
        {
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
            _mainInteractorUi = PrismServiceManager.Instance
                .Resolve<IMainInteractorUi>();

            _uiHelperAuswahlkriterien = new UiHelperAuswahlkriterien();

            _project = project;
            
            // Fills the helper's criteria list up front; DomainAuswahlkriterien and GetTreeInfo
            // read from that helper.
            _uiHelperAuswahlkriterien.InitAuswahlKriterienList();
        }
        #endregion

        #region Properties                 
        public ICommand CmdPrint
        {
            get
            {
                return _cmdPrint ?? (_cmdPrint = new RelayCommand(CmdPrint_Execute));
            }
        }
        public string Version
        {
            get
            {
                // Null when the process has no managed entry assembly.
                return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version.ToString();
            }
        }
        public bool IsDemoVersion => _softwareVersionProvider.IsDemoVersion;
        /// <summary>
        /// Each read returns a new list copied from the helper's selected criteria.
        /// </summary>
        public List<DmAuswahlKriterium> DomainAuswahlkriterien => _uiHelperAuswahlkriterien.CollectionOfSelectedDomainKriterien.ToList();
        /// <summary>
        /// Converts keys such as "2.54cm" to device-independent pixels at 96 per inch. The part
        /// before "cm" is parsed, divided by 2.54 and multiplied by 96, so "2.54cm" gives 96 and
        /// "1cm" about 37.8. Keys without "cm" yield null.
        /// </summary>
        public object this[string keyValue]
        {
            get
            {
                if (keyValue.Contains("cm"))
                {
                    int indexOfCmStart = keyValue.IndexOf("cm", StringComparison.Ordinal);
                    return Convert.ToDouble(keyValue.Substring(0, indexOfCmStart), _numericValueCultureInfo) / 2.54 * 96;
                }
                else
                    return null;
            }
        }

        public PolSelec.DataModel.Core.NonDatabase.Project Project
        {
            get
            {
                return _project;
            }
        }
        public string ProjectFilePath
        {
            get
            {
                return _mainInteractorUi.GetCurrentProjectFilePath();
            }
        }

        #endregion

        #region Methoden

        private void CmdPrint_Execute(object obj)
        {
            try
            {
                FlowDocument flowDocument = (obj as FlowDocumentReader)?.Document;

                PrintDialog printDialog = new PrintDialog();

                // The dialog is preset to the default queue and its default ticket. Page selection
                // is switched off, so the user cannot pick a page range.
                printDialog.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
                printDialog.PrintTicket = printDialog.PrintQueue.DefaultPrintTicket;

                printDialog.SelectedPagesEnabled = false;
                printDialog.UserPageRangeEnabled = false;
                printDialog.PageRangeSelection = PageRangeSelection.AllPages;

                if (printDialog.ShowDialog() == true)
                {
                    IDocumentPaginatorSource idpSource = flowDocument;
                    DocumentPaginator paginator = idpSource?.DocumentPaginator;
                    printDialog.PrintDocument(paginator, "PolSelec - Print-Job");
                }
            }
            catch (Exception ex)
            {
                // Errors from the queue lookup, the dialog or the print job are logged with only
                // the method name and message, and are not rethrown.
                _loggingService.ErrorFormat(GetType(), "{0}: {1}", System.Reflection.MethodBase.GetCurrentMethod()?.Name, ex.Message);
            }
        }
        public string GetTreeInfo(DmAuswahlKriterium dmAwk)
        {
            string detailInfo = string.Empty;
            // The helper fills detailInfo through the ref parameter, starting from an empty
            // string.
            _uiHelperAuswahlkriterien.GetTreeInfo(dmAwk.CurrentKriterium, ref detailInfo);

            return detailInfo;
        }
        public List<DmPolSelecFormStoff> GetWerkstoffeDerAuswahl()
        {
            // Only materials marked Useable are returned.
            return _mainInteractorUi.GetWerkstoffeDerAuswahl().Where(m=>m.Useable).ToList();
        }
        #endregion
    }
}
