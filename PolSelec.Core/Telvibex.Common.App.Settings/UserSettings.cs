/*
 * Keeps one process-wide list of key/value user settings, each stored as a string with a declared
 * type, and persists it as AES-encrypted JSON at folder/Telvibex/softwareName/AppSettings.config.
 * Init must run first. It resolves the optional logging service, merges software-specific settings
 * into the default list, reads the file, fills in keys the file lacks and saves. GetValue converts
 * a stored string according to the setting's declared type, SetValue only changes keys already in
 * the list, and Save writes the whole list back. The AppUserSettings entry holds a second
 * encrypted JSON document, which GetAppUserSettings and UserIsTelvibexDeveloper decrypt and
 * deserialize. Most methods catch their own exceptions, log them when a logger exists and return
 * null or do nothing.
 */
namespace Telvibex.Common.App.Settings
{
    using Telvibex.Common.App.DataExchange;
    using Telvibex.Common.Cryptography;
    using Telvibex.Datamodel.CustomerRelation;
    using Telvibex.LoggingService;
    using Telvibex.PrismServices;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using ETypeOfUser = Datamodel.CustomerRelation.SoftwareNutzung.ETypeOfUser;

    /// <summary>
    /// The constants are lookup keys into the settings list. A key only takes values through
    /// SetValue once it is in the list, which happens through the file, the minimum defaults or the
    /// settings passed to Init.
    /// </summary>
    public abstract class UserSettingsProvider
    {
        [Obsolete("nur für Umgang mit alten Daten vor v2022")]
        public const string KEY_APPUSERSETTINGS = "AppUserSettings";
        
        // Chart
        public const string KEY_CHART_MAX_CONDITIONING_TEMP = "Chart.Konditionierung.MaxContioning.Temperatur";

        [Obsolete]
        public const string KEY_FOLDER_EIGENE_DATEN = "Folder.OwnData";

        [Obsolete]
        public const string KEY_FOLDER_EIGENE_KUNSTSTOFFE = "Folder.EigeneKunststoffe";
        
        [Obsolete("war mal Werkzeugkonditionierung im Key T4.Folder_EigeneKunststoffe_Konditionierung. Mittlerweile geht alles direkt über KEY_FOLDER_OWN_POLYMERS_CONDITIONING")]
        public const string KEY_FOLDER_OWN_POLYMERS_CONDITIONING = "Folder.EigeneKunststoffe.Konditionierung";
        
        /// <summary>
        /// Verzeichnis für Projekthefter
        /// </summary>
        public const string KEY_FOLDER_PROJECT_FILES = "Folder.ProjectFile";

        public const string KEY_FOLDER_AWBS_FILE = "Folder.Data.AWBs";

        [Obsolete("ist bei ProfilerForm?")]
        public const string KEY_GEOMETRYHEIGHT = "GeometryHeight";

        // Hinweise auf Exakte Daten wird nicht mehr angezeigt für Benutzer, die Hinweis nicht für sich haben wollen. Ist jetzt am Mann
        public const string KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT = "Hinweis.Handelsprodukte.WurdeGezeigt";

        public const string KEY_HARDWAREINFO = "HardwareInfo";
        public const string KEY_LANGUAGE = "Language"; // Sprache für GUI (DE, EN, FR ...)

        public const string KEY_LASTCALCULATIONFILEPATHES = "LastCalculationFilePathes"; // letzte [Berechung/Projekt] zum Offnen

        /// <summary>
        /// letzter Reset
        /// </summary>
        public const string KEY_LOGGING_RESULTSRESET_BEFORE = "Logging.ResetResultsBefore";

        public const string KEY_POLTOLERANCES_NORM = "PolTolerances.Norm";

        /// <summary>
        /// Runden der Form- und Konturkosten
        /// </summary>
        public const string KEY_RUNDUNGFORMKONTURKOSTEN = "RundungFormkonturkosten";

        /// <summary>
        /// auf die nächste ganzen Kompliz wird gerundet
        /// </summary>
        /// <remarks>
        /// Datentyp: <see cref="string"/>
        /// </remarks>
        public const string KEY_RUNDUNGSTUECKZAHLWKZABSCHREIBUNG = "RundungStueckzahlWkzAbschreibung";
        /// <summary>
        /// auf die nachste ganze Kompliz wird gerundet
        /// </summary>
        /// <remarks>
        /// Datentyp: <see cref="string"/>
        /// </remarks>
        public const string KEY_RUNDUNGVERSCHLEISSSTANDZAHL = "RundungVerschleissStandzahl";
        /// <summary>
        /// auf die nächste ganze 10er Zahl wird gerundet
        /// </summary>
        /// <remarks>
        /// Datentyp: <see cref="string"/>
        /// </remarks>
        public const string KEY_RUNDUNGWKZKOSTEN = "RundungWerkzeugkosten";

        /// <summary>
        /// bewirkt, dass in jedem Modul ein Varianten-Reiter eingeblendet wird, um Teilergebnisse anzuzeigen.
        /// </summary>
        public const string KEY_SHOWPARTIALRESULTS = "ShowPartialResults";

        /// <summary>
        /// in der Standzeitberechnung wird damit bestimmt, ob im Anstieg nach einer Halbierung der Lebensdauer die Temperatur um 1°C pro 0.5% Lebensdauerhalbierung erhöht wird 
        /// oder um 1°C pro n% Lebensdauerabnahme wobei n dann &lt;100 ist.
        /// </summary>
        public const string KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG = "TempErhoehungBeiLebensdauerHalbierung";

        /// <summary>
        /// These five keys are not among the minimum defaults, so they exist only when the file or
        /// Init's software-specific settings supply them.
        /// </summary>
        public const string KEY_WEZ_ALUSPEZIAL = "Wärmeeindringzahl.AluSpezialLegierungen";
        public const string KEY_WEZ_CHROMSTAEHLE = "Wärmeeindringzahl.Chromstähle";
        public const string KEY_WEZ_HARTNICKEL = "Wärmeeindringzahl.Hartnickel";
        public const string KEY_WEZ_NEWERKSTOFFE = "Wärmeeindringzahl.NEWerkstoffe";
        public const string KEY_WEZ_UEBLICHEKONTURSTAEHLE = "Wärmeeindringzahl.ÜblicheKonturstähle";

        #region static

        // Damit ein Objekt korrekt wieder deserialisiert wird, muss TypeNameHandling auch beim Deserialisieren benutzt werden.
        private static JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            PreserveReferencesHandling = PreserveReferencesHandling.None,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            TypeNameHandling = TypeNameHandling.None
        };

        /// <summary>
        /// Stays null until Init or SetMinimumDefaultSettings runs, so GetDefaults throws before
        /// then.
        /// </summary>
        private static List<UserSetting> defaultSettings;

        /// <summary>
        /// Pfad zu AppSettings.config
        /// </summary>
        private static string filePath;

        /// <summary>
        /// Hier kommen wirklich nur Einstellungen rein, die für den betreffenden Softwarebenutzer gelten, keinesfalls der angemeldete User
        /// <para>Liste an Settings dir in der Datei AppSettings.Config</para>
        /// </summary>
        private static List<UserSetting> userSettingsItems = new List<UserSetting>();

        // schwer vorgabebar, da Warnung / Info in anderen Projekten eingebunden werden     
        private static ILoggingService loggingService;

        /// <summary>
        /// Reads the encrypted AppUserSettings string, decrypts it, trims the trailing characters
        /// and deserializes it. It returns null on a missing entry, on empty decrypted text or on
        /// any exception.
        /// </summary>
        public static AppUserSettings GetAppUserSettings()
        {
            try
            {
                var data = GetValue(KEY_APPUSERSETTINGS);
                if (data == null)
                {
                    loggingService?.WarnFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": appUserSettings is null");
                    return null;
                }
                // The value is encrypted a second time, on top of the file-level encryption that
                // Load already removed.
                var decryptContent = StringEncryptor.Instance.DecryptStringFromString_Aes(data);

                // kuriöserweise ist  der String hier immer 2 Zeichen zu lang - im Gegensatz zu den anderen Settingsitems, die per UserSettingsProvider.GetValue() geladen werden. 
                decryptContent = decryptContent?.Substring(0, decryptContent.Length - 2);  // Workaround....

                if (string.IsNullOrWhiteSpace(decryptContent))
                {
                    loggingService?.WarnFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": decryptContent is IsNullOrWhiteSpace");
                    return null;
                }

                // vormals wg. Namenskonflikten "deserializeObject_WithTypeAuto" genannt
                var appUserSettings = JsonConvert.DeserializeObject<AppUserSettings>(decryptContent, jsonSerializerSettings);

                return appUserSettings;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }

        [Obsolete("nur für interne Nutzung im Umstieg auf Store. Später wieder raus damit.")]
        public static string GetAppUserSettingsAsString()
        {
            try
            {
                return GetValue(KEY_APPUSERSETTINGS);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a new array, but it holds the same UserSetting objects as the default list.
        /// </summary>
        public static UserSetting[] GetDefaults() => defaultSettings.ToArray();

        public static string GetLanguage() => GetValue(KEY_LANGUAGE);

        public static string GetValue(string key)
        {
            try
            {
                // The cast only succeeds for settings declared as string. A bool or int setting
                // makes it throw, and the catch returns null, so those need GetValue<T>.
                return (string)GetValue<string>(key);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Conversion follows the stored setting's Type, not T. A missing key, an empty or
        /// whitespace value, or an unsupported type yields null.
        /// </summary>
        public static object GetValue<T>(string key, List<UserSetting> userSettings = null)
        {
            try
            {
                if (userSettings == null)
                {
                    userSettings = UserSettingsProvider.userSettingsItems;
                }

                // SingleOrDefault throws when a key occurs twice. The catch then logs the error
                // and returns null, which is why Init clears the list before reloading.
                var userSetting = userSettings.SingleOrDefault(m => m.Key == key);

                if (string.IsNullOrWhiteSpace(userSetting?.Value))
                    return null;

                if (userSetting.Type == typeof(string))
                    return userSetting.Value;

                else if (userSetting.Type == typeof(bool))
                {
                    // Convert.ToBoolean accepts "true" and "false" in any letter case, for example
                    // the "False" written by SetValue. Other text throws and ends in null.
                    return Convert.ToBoolean(userSetting.Value);
                }
                else if (userSetting.Type == typeof(int))
                {
                    // For example, "42" becomes 42. Text that is not an integer, or an
                    // out-of-range value, throws and yields null.
                    return Convert.ToInt32(userSetting.Value);
                }

                return null;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// May be called more than once. Each call rereads the file, and overrides from earlier
        /// calls stay in the default list because it is only rebuilt while null.
        /// </summary>
        public static void Init(string folder, string softwareName, bool saveIt = true, params UserSetting[] softwareSpecificUserSettings)
        {
            try
            {
                // falls kein definiert ist z. B. in der älteren Version der Telvibex.Logging
                loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (Exception)
            {
                // With no logger, every later error goes unlogged, because each call uses ?. on
                // the logger.
                loggingService = null;
            }

            if (defaultSettings == null)
                SetMinimumDefaultSettings();

            if (softwareSpecificUserSettings != null)
                foreach (var softwareSpecificUserSetting in softwareSpecificUserSettings)
                {
                    // A software-specific setting replaces any default with the same key, so the
                    // default list never holds two entries for one key.
                    defaultSettings.RemoveAll(m => m.Key == softwareSpecificUserSetting.Key);
                    defaultSettings.Add(softwareSpecificUserSetting);
                }

            try
            {
                // Produces, for example, folder\Telvibex\softwareName\AppSettings.config.
                filePath = Path.Combine(folder, "Telvibex");
                filePath = Path.Combine(filePath, softwareName);

                filePath = Path.Combine(filePath, "AppSettings.config");

                userSettingsItems.Clear(); // erneutes Init liest neu ein, statt jeden Key zu verdoppeln

                var fromFile = Load();

                // Load returns null both for a missing file and for one it cannot decrypt or
                // parse.
                if (fromFile == null)
                {
                    // When no extra settings are passed, params gives an empty array, not null, so
                    // defaults are still added. Only an explicit null leaves the list empty.
                    if (softwareSpecificUserSettings != null)
                    {
                        userSettingsItems.AddRange(softwareSpecificUserSettings);
                        // These entries are the same objects held in the default list, so a later
                        // SetValue on them also changes what GetDefaults returns.
                        AddNewItemsIfDoesntExist(defaultSettings?.ToArray());
                        // eine vorhandene, aber unlesbare Datei wird nicht mit Vorgaben überschrieben
                        if (saveIt && !File.Exists(filePath))
                            Save();
                    }
                }
                else
                {
                    // Values from the file come first, so defaults and software-specific settings
                    // are only added for keys the file lacks. Saving then writes those new keys to
                    // the file.
                    userSettingsItems.AddRange(fromFile);

                    AddNewItemsIfDoesntExist(defaultSettings?.ToArray());
                    AddNewItemsIfDoesntExist(softwareSpecificUserSettings);

                    if (saveIt)
                        Save();
                }
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Requires filePath from Init. Without it, the path calls throw and the error is only
        /// logged.
        /// </summary>
        public static void Save()
        {
            try
            {
                // An empty list is never written, so it cannot overwrite an existing file.
                if (userSettingsItems == null || !userSettingsItems.Any())
                    return;

                var contentAsString = JsonConvert.SerializeObject(userSettingsItems, jsonSerializerSettings);
                var encryptContent = StringEncryptor.Instance.EncryptStringToString_Aes(contentAsString);

                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                // Replaces the whole file with the newly encrypted content.
                File.WriteAllText(filePath, encryptContent);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch, which discards software-specific entries added by
        /// earlier Init calls.
        /// </summary>
        public static void SetMinimumDefaultSettings()
        {
            defaultSettings = new List<UserSetting>()
            {
                new UserSetting(){Key = KEY_LANGUAGE, Type = typeof(string), Value = null},
                new UserSetting(){Key = KEY_HARDWAREINFO, Type = typeof(string), Value = null},
                new UserSetting(){Key = KEY_APPUSERSETTINGS, Type = typeof(string), Value = null},
                new UserSetting(){Key = KEY_HANDELSPRODUKTE_HINWEIS_WURDE_GEZEIGT, Type = typeof(bool), Value = "false"},
            };
        }

        /// <summary>
        /// Changes only the in-memory entry and stamps it with local time. Callers must call Save
        /// to persist it. An unknown key, or a T other than string, bool or int, leaves everything
        /// unchanged.
        /// </summary>
        public static void SetValue<T>(string key, object value)
        {
            try
            {
                var userSetting = userSettingsItems.SingleOrDefault(m => m.Key == key);

                if (userSetting == null)
                {
                    return;
                }

                DateTime updateDateTime = DateTime.Now;

                if (typeof(T) == typeof(string))
                {
                    userSetting.Value = value?.ToString();
                    userSetting.Updated = updateDateTime;
                }
                else if (typeof(T) == typeof(bool))
                {
                    // bool.ToString() writes "True" or "False", which GetValue<T> reads back
                    // through Convert.ToBoolean.
                    userSetting.Value = value.ToString();
                    userSetting.Updated = updateDateTime;
                }
                else if (typeof(T) == typeof(int))
                {
                    // The unboxing needs a boxed int. A long or a string throws
                    // InvalidCastException, and the catch just logs it.
                    userSetting.Value = ((int)value).ToString();
                    userSetting.Updated = updateDateTime;
                }
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Testet, ob der User in den Settings als Telvibex-Developer eingetragen ist. 
        /// </summary>
        /// <returns></returns>
        public static bool? UserIsTelvibexDeveloper()
        {
            try
            {
                // Takes the same decrypt, trim and deserialize path as GetAppUserSettings.
                var data = GetValue(KEY_APPUSERSETTINGS);
                string decryptContent = StringEncryptor.Instance.DecryptStringFromString_Aes(data);

                if (string.IsNullOrWhiteSpace(decryptContent))
                {
                    return null;
                }

                // kuriöserweise ist  der String hier immer 2 Zeichen zu lang - im Gegensatz zu den anderen Settingsitems, die per UserSettingsProvider.GetValue() geladen werden. 
                decryptContent = decryptContent.Substring(0, decryptContent.Length - 2);  // Workaround....

                // vormals wg. Namenskonflikten "deserializeObject_WithTypeAuto" genannt
                var appUserSettings = JsonConvert.DeserializeObject<AppUserSettings>(decryptContent, jsonSerializerSettings);

                // A missing SoftwareNutzung makes the lifted comparison false, so null is returned
                // only when there is no content or an exception occurs.
                return appUserSettings?.SoftwareNutzung?.TypeOfUser == ETypeOfUser.Developer;
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region private child methods

        /// <summary>
        /// Adds each default whose key is not yet present. Within one array the first entry for a
        /// key wins, because it is added before the next entry is checked.
        /// </summary>
        private static void AddNewItemsIfDoesntExist(UserSetting[] defaults)
        {
            try
            {
                if (defaults == null || !defaults.Any())
                {
                    return;
                }

                defaults.ToList().ForEach(defaultItem =>
                {
                    // If userSettingsItems already holds a duplicate key, SingleOrDefault throws.
                    // The remaining defaults are then skipped and the error is logged.
                    if (userSettingsItems.SingleOrDefault(m => m.Key == defaultItem.Key) == null)
                    {
                        userSettingsItems.Add(defaultItem);
                    }
                });
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the decrypted, deserialized list, or null when the file is missing or cannot be
        /// read.
        /// </summary>
        private static List<UserSetting> Load()
        {
            try
            {
                if (!File.Exists(filePath))
                    return null;

                var text = File.ReadAllText(filePath);

                // Decryption comes before deserialization because Save encrypts the JSON text
                // before writing it.
                return JsonConvert.DeserializeObject<List<UserSetting>>(StringEncryptor.Instance.DecryptStringFromString_Aes(text), jsonSerializerSettings);
            }
            catch (Exception ex)
            {
                loggingService?.ErrorFormat(typeof(UserSettingsProvider), MethodBase.GetCurrentMethod().Name + ": " + ex.Message);
                return null;
            }
        }

        #endregion
    }
}
