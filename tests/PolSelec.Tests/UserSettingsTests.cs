/*
 * Tests UserSettingsProvider, which holds settings in static state and stores them as
 * AES-encrypted JSON in AppSettings.config below a per-test temp folder. Init mirrors the program
 * start: minimum defaults, the folder, then Init with the program's own settings. Later calls read
 * typed values, change them and Save. StoredSettings decrypts the file to check what was written.
 * The class shares the "Statics" collection, so it never runs in parallel with the logging tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Telvibex.Common.App.DataExchange;
using Telvibex.Common.App.Settings;
using Telvibex.Common.Cryptography;
using Telvibex.Datamodel.CustomerRelation;
using Xunit;
using P = Telvibex.Common.App.Settings.UserSettingsProvider;

namespace PolSelec.Tests
{
    [Collection("Statics")]
    public class UserSettingsTests : IDisposable
    {
        private const string Software = "PolSelecTest";
        private const string Hinweis = P.KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT;
        /// <summary>
        /// Instance field, so each test gets its own folder; Dispose removes it with everything in
        /// it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PolSelec.Tests", Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(_folder, true);

        private string SettingsFile => Path.Combine(_folder, "Telvibex", Software, "AppSettings.config");

        /// <summary>As the program starts: minimum defaults, the folder made, then Init with its own settings.</summary>
        private void Init()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            P.SetMinimumDefaultSettings();
            P.Init(_folder, Software, true,
                new UserSetting { Key = P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG, Type = typeof(int), Value = "10" },
                new UserSetting { Key = P.KEY_FOLDER_PROJECT_FILES, Type = typeof(string), Value = "/projekte" });
        }

        /// <summary>
        /// Decrypts the whole file text and reads it as a JSON list of settings.
        /// </summary>
        private List<UserSetting> StoredSettings() =>
            JsonConvert.DeserializeObject<List<UserSetting>>(StringEncryptor.Instance.DecryptStringFromString_Aes(File.ReadAllText(SettingsFile)));

        [Fact]
        public void InitWritesTheSettingsEncryptedAndGivesTypedValues()
        {
            Init();

            // Encrypted on disk, so no key name shows in the raw text.
            Assert.DoesNotContain(P.KEY_FOLDER_PROJECT_FILES, File.ReadAllText(SettingsFile));
            // The settings passed to Init come first, then the language, hardware info, app user
            // settings and the hint flag, six in all.
            Assert.Equal(new[] { P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG, P.KEY_FOLDER_PROJECT_FILES, P.KEY_LANGUAGE, P.KEY_HARDWAREINFO, P.KEY_APPUSERSETTINGS, Hinweis },
                StoredSettings().Select(s => s.Key));
            Assert.Equal((object)10, P.GetValue<int>(P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG));
            Assert.Equal((object)false, P.GetValue<bool>(Hinweis));
            Assert.Equal((object)"/projekte", P.GetValue<string>(P.KEY_FOLDER_PROJECT_FILES));
            // No language has been set yet, so none is returned.
            Assert.Null(P.GetLanguage());
        }

        [Fact]
        public void SavedValuesWinOverDefaultsAtTheNextInit()
        {
            Init();
            P.SetValue<int>(P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG, 12);
            P.SetValue<bool>(Hinweis, true);
            P.SetValue<string>(P.KEY_LANGUAGE, "en");
            P.Save();

            Init();

            Assert.Equal((object)12, P.GetValue<int>(P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG));
            Assert.Equal((object)true, P.GetValue<bool>(Hinweis));
            Assert.Equal("en", P.GetLanguage());
            // A second Init over the saved file keeps six settings and adds no duplicates.
            Assert.Equal(6, StoredSettings().Count);
        }

        [Fact]
        public void FirstRunWithoutMinimumDefaultsOrFolderStillSavesTheSettings()
        {
            // a fresh process: no minimum defaults set, no folder Telvibex/<software> yet
            typeof(P).GetField("defaultSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            P.Init(_folder, Software, true, new UserSetting { Key = P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG, Type = typeof(int), Value = "10" });

            Assert.Equal((object)10, P.GetValue<int>(P.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG));
            // One passed setting plus the same four added in the first test: five.
            Assert.Equal(5, StoredSettings().Count);
        }

        [Fact]
        public void ADamagedSettingsFileIsNotOverwrittenWithDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, "kein verschlüsselter Inhalt");

            Init();

            // Content that can't be decrypted is left as it is rather than replaced by defaults.
            Assert.Equal("kein verschlüsselter Inhalt", File.ReadAllText(SettingsFile));
        }

        [Fact]
        public void UnknownKeyIsNeitherReadNorAdded()
        {
            Init();

            P.SetValue<string>("Gibt.Es.Nicht", "x");
            P.Save();

            // Setting an unknown key is ignored: it can't be read back and Save doesn't write it.
            Assert.Null(P.GetValue("Gibt.Es.Nicht"));
            Assert.DoesNotContain(StoredSettings(), s => s.Key == "Gibt.Es.Nicht");
        }

        [Fact]
        public void AppUserSettingsTellWhetherTheUserIsATelvibexDeveloper()
        {
            Init();
            // No app user settings are stored yet, so both the settings and the developer check
            // are null.
            Assert.Null(P.GetAppUserSettings());
            Assert.Null(P.UserIsTelvibexDeveloper());

            foreach (var typeOfUser in new[] { SoftwareNutzung.ETypeOfUser.Developer, SoftwareNutzung.ETypeOfUser.Customer })
            {
                // stored as the code expects it: the decrypted text carries two characters more than the JSON
                var json = JsonConvert.SerializeObject(new AppUserSettings { SoftwareNutzung = new SoftwareNutzung { TypeOfUser = typeOfUser } });
                P.SetValue<string>(P.KEY_APPUSERSETTINGS, StringEncryptor.Instance.EncryptStringToString_Aes(json + "\r\n"));

                Assert.Equal(typeOfUser, P.GetAppUserSettings().SoftwareNutzung.TypeOfUser);
                // Only the Developer type gives true; Customer gives false.
                Assert.Equal(typeOfUser == SoftwareNutzung.ETypeOfUser.Developer, P.UserIsTelvibexDeveloper());
            }
        }
    }
}
