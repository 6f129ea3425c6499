/*
 * Holds plastics data as plain objects derived from Common.ObjBase, with each field exposed
 * through a get/set property. PropertyChanges ties a Stoffeigenschaft to a FormStoff, a
 * Fertigungsverfahren and a VerarbeitungsEigenschaft, keeps a list of AbhaengigkeitsWerte, and
 * uses enums to type the X and Y values. It converts the string Y bounds of those entries into
 * parallel lists of nullable doubles. VerarbeitungsEigenschaft and VerarbeitungsEigenschaftsWert
 * describe a property with unit and norm, plus a Von/Bis value pair as strings. ZusatzStoffAnteil
 * stores a percentage range and hands property lookups to its FormmasseZusatzStoff, which must be
 * assigned first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Plastics
{
    public class PropertyChanges : Common.ObjBase
    {
        #region Member
        /// <summary>
        /// The enums in this class give their members explicit values. Casting to int yields those
        /// numbers, so renumbering a member changes any integer conversion or comparison that
        /// relies on it, while reordering the members does not.
        /// </summary>
        public enum ETypeOfZusatzInfo
        {
            AdditionsModel = 1,
        }
        
        public enum ETypeOfZusatzInfoValue
        {
            Integer = 10,
            Decimal = 20,
        }

        /// <summary>
        /// One enum types both the X and the Y values, through TypeOfXWert and TypeOfYWert.
        /// </summary>
        public enum ETypeOfWert
        {
            Integer = 10,
            Decimal = 20,
            IntLong = 30,
            IntLongEnum = 40,
        }
        
        public enum ETypeOfAbhaengigkeit
        {
            VerarbeitungsZahl = 10,
            Temperatur = 20,
            TemperaturUndLastwechselZahl = 30,
            TemperaturUndLastwechselZahlUndSchmierung = 40,
        }

        /// <summary>
        /// The field starts as an empty list, so the two conversion methods below return empty
        /// lists on a fresh object. If the setter assigns null, Select throws ArgumentNullException
        /// when either method is called.
        /// </summary>
        private List<AbhaengigkeitsWerte> _abhaengigkeitsWerte = new List<AbhaengigkeitsWerte>();
        private string _detailsAsRtf;
        private string _detailsAsRtf_En;
        private Fertigungsverfahren _fertigungsVerfahren;
        private FormStoff _formStoff;
        private Common.Stoffeigenschaft _stoffeigenschaft;
        /// <summary>
        /// These non-nullable enum fields default to 0, which is not a declared member of any of
        /// these enums, until a value is set.
        /// </summary>
        private ETypeOfAbhaengigkeit _typeOfAbhaengigkeit;
        private ETypeOfWert _typeOfXWert;
        private ETypeOfWert _typeOfYWert;
        /// <summary>
        /// Unlike the value-type field that follows, this one is nullable, so "no ZusatzInfo type"
        /// is null rather than an undeclared 0.
        /// </summary>
        private ETypeOfZusatzInfo? _typeOfZusatzInfo;
        private ETypeOfZusatzInfoValue _typeOfZusatzInfoValue;
        private VerarbeitungsEigenschaft _verarbeitungsEigenschaft;
        private string _zusatzInfo;

        #endregion

        #region Properties

        /// <summary>
        /// The getter hands out the stored list itself, so callers that add or remove entries
        /// change this object's list directly.
        /// </summary>
        public virtual List<AbhaengigkeitsWerte> AbhaengigkeitsWerte
        {
            get
            {
                return _abhaengigkeitsWerte;
            }
            set
            {
                _abhaengigkeitsWerte = value;
            }
        }

        public string DetailsAsRtf
        {
            get
            {
                return _detailsAsRtf;
            }
            set
            {
                _detailsAsRtf = value;
            }
        }

        public string DetailsAsRtf_En
        {
            get
            {
                return _detailsAsRtf_En;
            }
            set
            {
                _detailsAsRtf_En = value;
            }
        }

        public Fertigungsverfahren FertigungsVerfahren
        {
            get
            {
                return _fertigungsVerfahren;
            }
            set
            {
                _fertigungsVerfahren = value;
            }
        }

        public FormStoff FormStoff
        {
            get
            {
                return _formStoff;
            }
            set
            {
                _formStoff = value;
            }
        }

        public Common.Stoffeigenschaft Stoffeigenschaft
        {
            get
            {
                return _stoffeigenschaft;
            }
            set
            {
                _stoffeigenschaft = value;
            }
        }

        public ETypeOfAbhaengigkeit TypeOfAbhaengigkeit
        {
            get
            {
                return _typeOfAbhaengigkeit;
            }
            set
            {
                _typeOfAbhaengigkeit = value;
            }
        }

        public ETypeOfWert TypeOfXWert
        {
            get
            {
                return _typeOfXWert;
            }
            set
            {
                _typeOfXWert = value;
            }
        }

        public ETypeOfWert TypeOfYWert
        {
            get
            {
                return _typeOfYWert;
            }
            set
            {
                _typeOfYWert = value;
            }
        }

        public ETypeOfZusatzInfo? TypeOfZusatzInfo
        {
            get
            {
                return _typeOfZusatzInfo;
            }
            set
            {
                _typeOfZusatzInfo = value;
            }
        }

        public ETypeOfZusatzInfoValue TypeOfZusatzInfoValue
        {
            get
            {
                return _typeOfZusatzInfoValue;
            }
            set
            {
                _typeOfZusatzInfoValue = value;
            }
        }

        public VerarbeitungsEigenschaft VerarbeitungsEigenschaft
        {
            get
            {
                return _verarbeitungsEigenschaft;
            }
            set
            {
                _verarbeitungsEigenschaft = value;
            }
        }

        public string ZusatzInfo
        {
            get
            {
                return _zusatzInfo;
            }
            set
            {
                _zusatzInfo = value;
            }
        }

        /// <summary>
        /// Returns null when either the Stoffeigenschaft or its Einheit is missing, so callers
        /// never dereference a null chain; otherwise it returns the unit's Kuerzel.
        /// </summary>
        public string EinheitKuerzel
        {
            get
            {
                if (_stoffeigenschaft == null || _stoffeigenschaft.Einheit == null)
                {
                    return null;
                }

                return _stoffeigenschaft.Einheit.Kuerzel;
            }
        }

        public string EigenschaftName
        {
            get
            {
                // Both name properties return null until a Stoffeigenschaft has been assigned.
                return _stoffeigenschaft?.Name;
            }
        }

        public string EigenschaftNameEn
        {
            get
            {
                return _stoffeigenschaft?.NameEn;
            }
        }
        #endregion

        /// <summary>
        /// Maps each entry's YWertBis to a nullable double in list order. Null or empty strings
        /// become null, and every other string goes to ConvertToDouble together with the given
        /// culture. Index i of the result matches entry i of AbhaengigkeitsWerte and index i of the
        /// Von list. For example, entries with YWertBis "" and "12" give [null,
        /// ConvertToDouble("12", culture)]. A whitespace-only string is not empty, so it is also
        /// passed to ConvertToDouble.
        /// </summary>
        public List<double?> GetBisEigenschaftswerteAsDouble(System.Globalization.CultureInfo cultureInfo)
        {
            return _abhaengigkeitsWerte.Select(m => string.IsNullOrEmpty(m.YWertBis) ? (double?)null : ConvertToDouble(m.YWertBis, cultureInfo)).ToList();
        }

        /// <summary>
        /// Works the same way for YWertVon, producing the lower bounds in the same order, so the
        /// two result lists can be zipped into Von/Bis pairs.
        /// </summary>
        public List<double?> GetVonEigenschaftswerteAsDouble(System.Globalization.CultureInfo cultureInfo)
        {
            return _abhaengigkeitsWerte.Select(m => string.IsNullOrEmpty(m.YWertVon) ? (double?)null : ConvertToDouble(m.YWertVon, cultureInfo)).ToList();
        }
    }

    /// <summary>
    /// Describes a processing property by its names, unit, Fertigungsverfahren, test norm and value
    /// type. PropertyChanges and VerarbeitungsEigenschaftsWert refer to it.
    /// </summary>
    public class VerarbeitungsEigenschaft : Common.ObjBase
    {
        #region Member
        private string _bezeichnung;
        private string _bezeichnungEn;
        private Common.Einheit _einheit;
        private Fertigungsverfahren _fertigungsVerfahren;
        private Common.Norm _pruefNorm;
        private ETypeOfValue _typeOfValue;

        #endregion

        #region Properties
        public string Bezeichnung
        {
            get
            {
                return _bezeichnung;
            }
            set
            {
                _bezeichnung = value;
            }
        }

        public string BezeichnungEn
        {
            get
            {
                return _bezeichnungEn;
            }
            set
            {
                _bezeichnungEn = value;
            }
        }

        public Common.Einheit Einheit
        {
            get
            {
                return _einheit;
            }
            set
            {
                _einheit = value;
            }
        }

        public Fertigungsverfahren FertigungsVerfahren
        {
            get
            {
                return _fertigungsVerfahren;
            }
            set
            {
                _fertigungsVerfahren = value;
            }
        }

        public Common.Norm PruefNorm
        {
            get
            {
                return _pruefNorm;
            }
            set
            {
                _pruefNorm = value;
            }
        }

        public ETypeOfValue TypeOfValue
        {
            get
            {
                return _typeOfValue;
            }
            set
            {
                _typeOfValue = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Pairs a VerarbeitungsEigenschaft with a Von/Bis value range. Both bounds are kept as the
    /// strings they were set to, without conversion.
    /// </summary>
    public class VerarbeitungsEigenschaftsWert : Common.ObjBase
    {
        #region Member
        private VerarbeitungsEigenschaft _verarbeitungsEigenschaft;
        private string _wertBis;
        private string _wertVon;

        #endregion

        #region Properties

        public string WertVon
        {
            get
            {
                return _wertVon;
            }
            set
            {
                _wertVon = value;
            }
        }

        public string WertBis
        {
            get
            {
                return _wertBis;
            }
            set
            {
                _wertBis = value;
            }
        }

        public VerarbeitungsEigenschaft VerarbeitungsEigenschaft
        {
            get
            {
                return _verarbeitungsEigenschaft;
            }
            set
            {
                _verarbeitungsEigenschaft = value;
            }
        }

        #endregion

        /// <summary>
        /// Follows the same null-guarded pattern as PropertyChanges.EinheitKuerzel. It returns null
        /// if the property or its Einheit is unset, and otherwise returns the unit's Kuerzel.
        /// </summary>
        public string GetEigenschaftsEinheit()
        {
            if (_verarbeitungsEigenschaft == null || _verarbeitungsEigenschaft.Einheit == null)
            {
                return null;
            }

            return _verarbeitungsEigenschaft.Einheit.Kuerzel;
        }
    }

    /// <summary>
    /// Records how large a share an additive has in a compound as a percentage range. Lookups of
    /// property values are handed on to the referenced FormmasseZusatzStoff.
    /// </summary>
    public class ZusatzStoffAnteil : Common.ObjBase
    {
        #region Member
        private FormmasseZusatzStoff _formmasseZusatzStoff;
        /// <summary>
        /// ProzentVon is always present and defaults to 0, while ProzentBis is nullable, so null
        /// there can mark a single value rather than a range.
        /// </summary>
        private double _prozentVon;
        private double? _prozentBis;
        #endregion

        #region Properties
        public double ProzentVon
        {
            get
            {
                return _prozentVon;
            }
            set
            {
                _prozentVon = value;
            }
        }

        /// <summary>
        /// Calls the FormmasseZusatzStoff without a null check, so a NullReferenceException is
        /// thrown if FormmasseZusatzStoff has not been set before this method is used.
        /// </summary>
        public double? GetStoffeigenschaftswertVon(string nameStoffeigenschaft)
        {
            return _formmasseZusatzStoff.GetStoffeigenschaftswertVon(nameStoffeigenschaft);
        }

        public double? ProzentBis
        {
            get
            {
                return _prozentBis;
            }
            set
            {
                _prozentBis = value;
            }
        }

        public FormmasseZusatzStoff FormmasseZusatzStoff
        {
            get
            {
                return _formmasseZusatzStoff;
            }
            set
            {
                _formmasseZusatzStoff = value;
            }
        }
        #endregion
    }
}
