/*
 * Picks project file paths through the standard open and save dialogs and writes a Project to disk
 * as indented JSON, inside a container stamped with a data version and the save time. The current
 * path is the one piece of state all methods share. LoadProject and SaveAs set it from the dialog,
 * Save reuses it and asks for a path only while it is empty, and CurrentProjectFilePath lets
 * callers read or replace it. LoadProject only returns the chosen path and leaves reading the file
 * to the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Domain;
using Microsoft.Win32;
using Telvibex.Common.Language.Properties;

namespace PolSelecNew.Ui.Provider
{
    public class ProjectStoreProvider
    {
        private readonly string _filesFilter;
        private readonly ILoggingService _loggingService;

        private string _projectFilePath; // Dateipfad zum Proekt


        private readonly JsonSerializerSettings _jsonSerializerSettings;

        /// <summary>
        /// This filter is used for both save dialogs; LoadProject takes its own filter as an
        /// argument.
        /// </summary>
        public ProjectStoreProvider(string filesFilter)
        {
            _filesFilter = filesFilter;
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _jsonSerializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented
            };
        }

        public string CurrentProjectFilePath
        {
            get => _projectFilePath;
            set => _projectFilePath = value;
        }

        public string LoadProject(string fileExtension, string filesFilter, string initialFolder = null)
        {
            var dialog = new OpenFileDialog
            {
                Multiselect = false, DefaultExt = "*." + fileExtension, Filter = filesFilter,
                InitialDirectory = initialFolder ?? string.Empty, RestoreDirectory = true
            };


            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so both cancel (false) and null give null and
            // leave the current path untouched.
            if (result != true) return null;
            _projectFilePath = dialog.FileName;
            return dialog.FileName;
        }

        private string ShowSaveWithDialog(string title, string filesFilter, string initialFolder)
        {
            var dialog = new SaveFileDialog
            {
                Filter = filesFilter, OverwritePrompt = true, RestoreDirectory = true, Title = title,
                InitialDirectory = initialFolder
            };
            var result = dialog.ShowDialog();

            // Test result.
            if (result != true) return null;

            return dialog.FileName;
        }


        /// <summary>
        /// Returns false rather than throwing: any failure while building, serializing or writing
        /// is logged and shown to the user in an error message box here, so callers only need the
        /// result.
        /// </summary>
        private bool WriteTheProjectData(string filePath, Project project)
        {
            try
            {
                var dataContainer = new DataContainerPolSelec();
                dataContainer.DataVersion = "3.5";

                dataContainer.Project = project;
                dataContainer.SaveDateTime = DateTime.Now;
                var json = JsonConvert.SerializeObject(dataContainer, _jsonSerializerSettings);
                File.WriteAllText(filePath, json);
                return true;
            }
            catch (Exception e)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
                MessageBox.Show(e.Message, PolSelec.Language.Properties.Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        public void Save(Project project)
        {
            try
            {
                // With no remembered path this acts as a first save. The user picks a file, and
                // cancelling returns without writing and leaves the path empty, so the next Save
                // asks again.
                if (string.IsNullOrWhiteSpace(_projectFilePath))
                {
                    // ...schreibt die momentan geöffneten Anwendungsdaten
                    var filePath = ShowSaveWithDialog(Resources.Projekt_speichern, _filesFilter, null);
                    if (string.IsNullOrEmpty(filePath)) return;
                    _projectFilePath = filePath;
                }

                WriteTheProjectData(_projectFilePath, project);
            }
            catch (Exception e)
            {
                _loggingService?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            }
        }


        public bool SaveAs(Project project)
        {
            // ...schreibt die momentan geöffneten Anwendungsdaten in eine neue Datei
            var filePath =
                ShowSaveWithDialog(Resources.Projekt_Daten_speichern, _filesFilter, null);
            if (string.IsNullOrEmpty(filePath)) return false;
            // The new path is stored before writing, so it becomes the current project path even
            // when the write then fails.
            _projectFilePath = filePath;
            return WriteTheProjectData(_projectFilePath, project);
        }
    }
}
