/*
 * Holds one moulding compound: a polymer, a list of additive shares, and lists of material,
 * processing and application property values kept as von/bis strings.
 * CreateByKomplettesKurzzeichen splits a full designation into a polymer abbreviation and an
 * additive share list, and GetKurzzeichenKomplett rebuilds a designation from these. The getters
 * look up one property by key or label and turn its string into a number, returning null or false
 * when it is missing. The static modulus methods scale a base modulus with factors picked from a
 * temperature band table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Plastics
{
    public class FormStoff 
        : ObjBase
    {
        /// <summary>
        /// Group 1 is the polymer stem, which stops at the first hyphen. Group 2 holds one or more
        /// hyphen parts. Group 3 is an optional space, and group 4 is a flame-retardant suffix
        /// starting with FR. For "PA66-GF30 FR(40)" the groups are "PA66", "-GF30", " " and
        /// "FR(40)".
        /// </summary>
        private static Regex _regEx = new Regex("([A-Z,0-9,\\(,\\),/,+]{1,})(\\-[A-Z,\\-,\\(,\\),+,0-9]{1,})?([\\s])?(FR[0-9,\\(,\\)]{0,})?");

        #region Properties

        private List<AnwendungsEigenschaftsWert> _anwendungsEigenschaftsWerte = new List<AnwendungsEigenschaftsWert>();
        public List<AnwendungsEigenschaftsWert> AnwendungsEigenschaftsWerte
        {
            get { return _anwendungsEigenschaftsWerte; }
            set { _anwendungsEigenschaftsWerte = value; }
        }

        private ECreationContext _creationContext;
        public ECreationContext CreationContext
        {
            get { return _creationContext; }
            set
            {
                _creationContext = value;
            }
        }

        /// <summary>
        /// Always builds the German designation. Use KurzzeichenKomplett with a language code for
        /// any other language.
        /// </summary>
        public string KurzzeichenKomplettProperty
        {
            get
            {
                return KurzzeichenKomplett("de");
            }
        }

        private Norm _norm;
        public Norm Norm
        {
            get { return _norm; }
            set { _norm = value; }
        }

        private Polymer _polymer;
        public Polymer Polymer
        {
            get { return _polymer; }
            set { _polymer = value; }
        }

        private List<StoffEigenschaftsWert> _stoffEigenschaftsWerte = new List<StoffEigenschaftsWert>();
        public virtual List<StoffEigenschaftsWert> StoffeigenschaftsWerte
        {
            get { return _stoffEigenschaftsWerte; }
            set { _stoffEigenschaftsWerte = value; }
        }

        private List<VerarbeitungsEigenschaftsWert> _verarbeitEigenschaftsWerte = new List<VerarbeitungsEigenschaftsWert>();
        public virtual List<VerarbeitungsEigenschaftsWert> VerarbeitEigenschaftsWerte
        {
            get
            {
                return _verarbeitEigenschaftsWerte;
            }
            set
            {
                _verarbeitEigenschaftsWerte = value;
            }
        }

        private List<ZusatzStoffAnteil> _zusatzStoffAnteile = new List<ZusatzStoffAnteil>();
        public virtual List<ZusatzStoffAnteil> ZusatzStoffAnteile
        {
            get { return _zusatzStoffAnteile; }
            set { _zusatzStoffAnteile = value; }
        }

        #endregion

        /// <summary>
        /// The key has the form "Name.Min" or "Name.&lt;other&gt;". "Min" returns WertVon, and any
        /// other suffix returns WertBis. A key with no dot throws an index exception, and two
        /// values with the same name make SingleOrDefault throw; neither is caught here. An unknown
        /// name gives null. When the UI language is English, decimal commas become dots, so "1,2"
        /// is returned as "1.2".
        /// </summary>
        public string this[string ident]
        {
            get
            {
                var parts = ident.Split('.');
                var stoffEigWert = StoffeigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft.Name == parts[0]);
                var wert = parts[1] == "Min" ? stoffEigWert?.WertVon : stoffEigWert?.WertBis;
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en")
                {
                    wert = wert?.Replace(",", ".");
                }
                return wert;
            }
        }

        /// <summary>
        /// The modulus drops exponentially above 23 °C, using the band factor e. For example, at 80
        /// °C the band 50–100 gives e = 18, so y = exp(-0.018·57) ≈ 0.358, and a base modulus of
        /// 3000 gives about 1075. Any exception returns null.
        /// </summary>
        public static double? CalcEModulTemperaturabhaengig(int e0Modul, int temperaturGradC)
        {
            try
            {
                var slope = .0;
                var e = .0;
                GetReduktionsfaktoren(temperaturGradC, out e, out slope);

                var y = Math.Pow(Math.E, -e * .001 * (temperaturGradC - 23));

                return e0Modul * y;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static double? CalcEModulTemperaturFrequenzUndLastwechselzahlAbhaengig(int e0Modul, int temperaturGradC, double frequenz, long lastwechselzahl)
        {
            try
            {
                var slope = .0;
                var e = .0;
                GetReduktionsfaktoren(temperaturGradC, out e, out slope);

                // slope raised to log10 of the load cycle count. With slope .88 and 10^6 cycles
                // this gives .88^6 ≈ 0.464.
                var zFaktor = Math.Pow(slope, Math.Log(lastwechselzahl, 10));
                var fFaktor = .5 / Math.Pow(slope, 0 * Math.Log(frequenz, 10));
                var y = Math.Pow(Math.E, -e * .001 * (temperaturGradC - 23));

                return e0Modul * zFaktor * fFaktor * y;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The first hyphen part that contains a digit becomes the additive code. Each digit-free
        /// part met before it becomes the hard-material code, the last one winning, and parts after
        /// the additive code are ignored. So "PP-HI-GF20" gives polymer "PP-HI" and additive
        /// "GF20". A flame-retardant suffix is put back onto the polymer abbreviation after a
        /// space.
        /// </summary>
        public static FormStoff CreateByKomplettesKurzzeichen(string kurzzeichenKomplett)
        {
            Match match = _regEx.Match(kurzzeichenKomplett);
            var polymerKz = match.Groups[1].Value;
            var allTeilkurzzeichen = match.Groups[2].Value;
            var charakt = match.Groups[4].Value;
            var zusatzStoffKz = string.Empty;
            var hartstoffKz = string.Empty;
            if (!string.IsNullOrEmpty(allTeilkurzzeichen))
            {
                var parts = allTeilkurzzeichen.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var part in parts)
                {
                    if (string.IsNullOrEmpty(zusatzStoffKz))
                    {
                        foreach (var c in part.ToCharArray())
                        {
                            if (c >= '0' && c <= '9')
                            {
                                zusatzStoffKz = part;
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(zusatzStoffKz))
                    {
                        hartstoffKz = part;
                    }
                }
            }
            if (!string.IsNullOrEmpty(hartstoffKz))
            {
                polymerKz = polymerKz + "-" + hartstoffKz;
            }
            if (!string.IsNullOrEmpty(charakt))
            {
                polymerKz = polymerKz + " " + charakt;
            }

            List<ZusatzStoffAnteil> zusatzStoffAnteile = new List<ZusatzStoffAnteil>();
            if (!string.IsNullOrEmpty(zusatzStoffKz))
            {
                // The additive code, for example "GF30", is handed on to build the share list.
                // With no additive code the list stays empty.
                zusatzStoffAnteile = FormmasseZusatzStoff.CreateAnteileListeVonKurzeichenTeil(zusatzStoffKz);
            }
            return new FormStoff
            {
                Polymer = new Polymer { Kuerzel = polymerKz },
                ZusatzStoffAnteile = zusatzStoffAnteile
            };
        }

        /// <summary>
        /// Finds the application property by exact name. A duplicate name makes SingleOrDefault
        /// throw, which is caught here and returns null, the same as a missing value.
        /// </summary>
        public double? GetAnwendungseigenschaftswertVon(string nameAnwendungseigenschaft)
        {
            try
            {
                var anwEwert = _anwendungsEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft == nameAnwendungseigenschaft);
                return anwEwert == null ? (double?)null : ConvertToDouble(anwEwert.WertVon);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Handles only enum and bool targets. An enum is parsed from WertVon by member name, and a
        /// bool comes from Convert.ToBoolean. Every other type, a missing value and any parse
        /// failure all return default(TResult).
        /// </summary>
        public TResult GetAnwendungseigenschaftswertVon<TResult>(string nameAnwendungseigenschaft)
        {
            try
            {
                var anwEwert = _anwendungsEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft == nameAnwendungseigenschaft);
                if (anwEwert == null)
                {
                    return default(TResult);
                }
                else if (typeof(TResult).BaseType == typeof(Enum))
                {
                    return (TResult)Enum.Parse(typeof(TResult), anwEwert.WertVon);
                }
                else if (typeof(TResult) == typeof(bool))
                {
                    return (TResult)Convert.ChangeType(Convert.ToBoolean(anwEwert.WertVon), typeof(TResult));
                }

                return default(TResult);
            }
            catch (Exception)
            {
                return default(TResult);
            }
        }

        /// <summary>
        /// Returns false with both outputs null if the list is empty or has no "Dichte" key. If
        /// there are duplicates, the first match is used.
        /// </summary>
        public bool GetDichte(out double? von, out double? bis)
        {
            von = bis = null;
            if (!_stoffEigenschaftsWerte.Any())
            {
                return false;
            }
            var ew = _stoffEigenschaftsWerte.FirstOrDefault(m => m.Eigenschaft.Key == "Dichte");
            if (ew == null)
            {
                return false;
            }
            von = ConvertToDouble(ew.WertVon);
            bis = ConvertToDouble(ew.WertBis);
            return true;
        }

        public double? GetEinspritzDruck()
        {
            return GetVerarbeitungsEigenschaftswertVon("MindestEinspritzdruck");
        }

        public double? GetErstarrungstemperatur()
        {
            return GetStoffeigenschaftswertVon_De("ErstarrungsTemperatur");
        }

        public double? GetFliesstemperatur()
        {
            return GetStoffeigenschaftswertVon_De("FliessTemperatur");
        }

        public double? GetGlastemperatur()
        {
            return GetStoffeigenschaftswertVon_De("GlasTemperatur");
        }

        /// <summary>
        /// An empty or whitespace English abbreviation falls back to the German one. Additives go
        /// in before " FR" when it appears after the start, so "PA66 FR(40)" plus GF 30 gives
        /// "PA66-GF30 FR(40)". Otherwise they are added at the end. A missing polymer throws, and
        /// the catch returns null.
        /// </summary>
        public string GetKurzzeichenKomplett(string language)
        {
            try
            {
                string str = CreateStringZusatzStoffe();
                var k = language == "de" ? this.Polymer.Kuerzel : this.Polymer.KuerzelEn;
                if (string.IsNullOrWhiteSpace(k)) k = this.Polymer.Kuerzel;
                if (!string.IsNullOrEmpty(str))
                {
                    int posFR = k.IndexOf(" FR", StringComparison.CurrentCulture);
                    // A match at index 0 also falls through to appending at the end.
                    if (posFR > 0)
                    {
                        return k.Insert(posFR, "-" + str);
                    }
                    return k + "-" + str;
                }
                return k;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetDichte, but it looks up the processing property labelled
        /// "MasseTemperatur".
        /// </summary>
        public bool GetMasseTemperaturAnEinspritzduese(out double? von, out double? bis)
        {
            von = bis = null;
            if (!_verarbeitEigenschaftsWerte.Any())
            {
                return false;
            }
            var ew = _verarbeitEigenschaftsWerte.FirstOrDefault(m => m.VerarbeitungsEigenschaft.Bezeichnung == "MasseTemperatur");
            if (ew == null)
            {
                return false;
            }
            von = ConvertToDouble(ew.WertVon);
            bis = ConvertToDouble(ew.WertBis);
            return true;
        }

        public string GetPolymerStrukturAsText()
        {
            // Passes null when no polymer is set, so the result is then null.
            return Polymer.GetPolymerStrukturAsText(this._polymer?.PolymerStruktur);
        }

        public double? GetSchmelztemperatur()
        {
            return GetStoffeigenschaftswertVon_De("SchmelzTemperatur");
        }

        /// <summary>
        /// Reads only WertVon, using ConvertToDouble's default culture rather than the explicit
        /// German culture that the _De getters use.
        /// </summary>
        public double? GetSpezVolumenImSchmelzzustand()
        {
            if (!_stoffEigenschaftsWerte.Any())
            {
                return null;
            }
            var ew = _stoffEigenschaftsWerte.FirstOrDefault(m => m.Eigenschaft.Key == "SpezVolumenImSchmelzZustand");
            if (ew == null)
            {
                return null;
            }
            return ConvertToDouble(ew.WertVon);
        }

        /// <summary>
        /// Lookups by key use SingleOrDefault, so a duplicate key ends in the catch and returns
        /// null. WertBis is parsed with the German culture, where a decimal comma is expected.
        /// </summary>
        public double? GetStoffeigenschaftswertBis_De(string nameStoffeigenschaft)
        {
            try
            {
                var stoffEigwert = _stoffEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft.Key == nameStoffeigenschaft);
                return stoffEigwert == null ? (double?)null : ConvertToDouble(stoffEigwert.WertBis, new System.Globalization.CultureInfo("de-DE"));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public double? GetStoffeigenschaftswertVon_De(string nameStoffeigenschaft)
        {
            try
            {
                var stoffEigwert = _stoffEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft.Key == nameStoffeigenschaft);
                // An empty WertVon returns null before any parse is tried.
                return stoffEigwert == null || string.IsNullOrEmpty(stoffEigwert.WertVon) ? (double?)null : ConvertToDouble(stoffEigwert.WertVon, new System.Globalization.CultureInfo("de-DE"));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Matches on the processing property label. Duplicates throw inside the try, so they
        /// return null.
        /// </summary>
        public double? GetVerarbeitungsEigenschaftswertBis(string nameVerarbEigenschaft)
        {
            try
            {
                var verarbEigWert = _verarbeitEigenschaftsWerte.SingleOrDefault(m => m.VerarbeitungsEigenschaft.Bezeichnung == nameVerarbEigenschaft);
                return verarbEigWert == null ? (double?)null : ConvertToDouble(verarbEigWert.WertBis);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public double? GetVerarbeitungsEigenschaftswertVon(string nameVerarbEigenschaft)
        {
            try
            {
                var verarbEigWert = _verarbeitEigenschaftsWerte.SingleOrDefault(m => m.VerarbeitungsEigenschaft.Bezeichnung == nameVerarbEigenschaft);
                return verarbEigWert == null ? (double?)null : ConvertToDouble(verarbEigWert.WertVon);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 0 on success, -2 if there are no processing values, and -3 if
        /// "Verarbeitungsschwindung" is missing. On failure von and bis are left unchanged.
        /// </summary>
        public int GetVerarbeitungsschwindungswerte(ref double von, ref double bis)
        {
            if (!_verarbeitEigenschaftsWerte.Any())
            {
                return -2;
            }
            var verarbEigWert = _verarbeitEigenschaftsWerte.FirstOrDefault(m => m.VerarbeitungsEigenschaft.Bezeichnung == "Verarbeitungsschwindung");
            if (verarbEigWert == null)
            {
                return -3;
            }
            von = ConvertToDouble(verarbEigWert.WertVon);
            bis = ConvertToDouble(verarbEigWert.WertBis);
            return 0;
        }

        public double? GetVolumenbezogeneSchmelzwaerme()
        {
            return GetStoffeigenschaftswertVon_De("SchmelzWaerme");
        }

        public double? GetVolumenbezogeneSpezWaermeKapazitaet()
        {
            return GetStoffeigenschaftswertVon_De("SpezWaermekapazitaetSchmelze");
        }

        public double? GetWaermeleitfaehigkeitBeiErstarrung()
        {
            return GetStoffeigenschaftswertVon_De("WaermeleitfaehigkeitErstarrung");
        }

        public double? GetWaermeleitzahlDerPolymerSchmelze()
        {
            return GetStoffeigenschaftswertVon_De("WaermeleitfaehigkeitSchmelze");
        }

        public bool GetWkzKonturTemperaturEinspritzbeginnVonBis(out double? von, out double? bis)
        {
            von = bis = null;
            if (!_verarbeitEigenschaftsWerte.Any())
            {
                return false;
            }
            var ew = _verarbeitEigenschaftsWerte.FirstOrDefault(m => m.VerarbeitungsEigenschaft.Bezeichnung == "KonturTemperatur");
            if (ew == null)
            {
                return false;
            }
            von = ConvertToDouble(ew.WertVon);
            bis = ConvertToDouble(ew.WertBis);
            return true;
        }

        public string KurzzeichenKomplett(string language = "de")
        {
            return GetKurzzeichenKomplett(language);
        }

        /// <summary>
        /// Turns additive mass percentages into volume shares. The denominator is the melt's
        /// specific volume times its mass fraction, plus each additive's mass fraction divided by
        /// its density. For example, one additive at 30 % with density 2.5 and a melt volume of 0.9
        /// gives nenner = 0.7·0.9 + 0.12 = 0.75, so the share is 30/0.75/2.5 = 16. A missing
        /// density or specific volume throws InvalidOperationException, and the catch returns null
        /// rather than a partial list.
        /// </summary>
        public List<KeyValuePair<FormmasseZusatzStoff, double?>> VolumenAnteileAusMassenAnteile()
        {
            var result = new List<KeyValuePair<FormmasseZusatzStoff, double?>>();
            try
            {
                var massenAnteilSum = _zusatzStoffAnteile.Sum(m => m.ProzentVon);
                var vAnteilSum = _zusatzStoffAnteile.Sum(m => .01 * m.ProzentVon / m.FormmasseZusatzStoff.DichteVon.Value);
                var spezVolSchmelze = GetSpezVolumenImSchmelzzustand();
                var nenner = (1 - .01 * massenAnteilSum) * spezVolSchmelze.Value + vAnteilSum;
                foreach (var anteil in _zusatzStoffAnteile)
                {
                    var zstAnteil = anteil.ProzentVon / nenner / anteil.FormmasseZusatzStoff.DichteVon.Value;
                    var item = new KeyValuePair<FormmasseZusatzStoff, double?>(anteil.FormmasseZusatzStoff, zstAnteil);
                    result.Add(item);
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Bands include the lower bound and exclude the upper one, so 150 °C takes e = 8 and slope
        /// .93. Single throws if no band matches, and the callers catch this and return null.
        /// </summary>
        private static void GetReduktionsfaktoren(int temperatur, out double e, out double slope)
        {
            var items = new List<Tuple<int, int, double, double>>()
            {
                new Tuple<int, int, double, double>(200, int.MaxValue, 5, .95),
                new Tuple<int, int, double, double>(150, 200, 8, .93),
                new Tuple<int, int, double, double>(100, 150, 13, .91),
                new Tuple<int, int, double, double>(50, 100, 18, .88),
                new Tuple<int, int, double, double>(int.MinValue, 50, 23, .85)
            };

            var t = items.Single(m => temperatur >= m.Item1 && temperatur < m.Item2);
            e = t.Item3;
            slope = t.Item4;
        }

        /// <summary>
        /// Builds the additive part of the designation. A single additive gives "GF30". Several are
        /// joined with '+' and wrapped in parentheses, for example "(GF30+MD10/15)", where "/"
        /// separates ProzentVon from an optional ProzentBis. Numbers are written in invariant
        /// culture, so decimals use dots.
        /// </summary>
        private string CreateStringZusatzStoffe()
        {
            try
            {
                if (!ZusatzStoffAnteile.Any())
                {
                    return string.Empty;
                }
                int anteilCount = ZusatzStoffAnteile.Count();
                var zusatzStoffeTeil = anteilCount > 1 ? "(" : string.Empty;
                foreach (var anteil in ZusatzStoffAnteile)
                {
                    var range = anteil.ProzentBis.HasValue ? anteil.ProzentVon.ToString(CultureInfo.InvariantCulture) + "/" + anteil.ProzentBis.Value.ToString(CultureInfo.InvariantCulture) : anteil.ProzentVon.ToString(CultureInfo.InvariantCulture);
                    zusatzStoffeTeil = zusatzStoffeTeil + anteil.FormmasseZusatzStoff.Kuerzel + range + "+";
                }
                // Removes the '+' left after the last additive.
                zusatzStoffeTeil = zusatzStoffeTeil.TrimEnd(new char[] { '+' });

                if (anteilCount > 1)
                {
                    zusatzStoffeTeil += ")";
                }
                return zusatzStoffeTeil;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
