/*
 * Holds texts, a Gestalt and a list of StoffEigenschaftsWert entries, and reads numeric values out
 * of that list by matching Eigenschaft.Key. DichteVon and the wear-factor properties turn any
 * lookup or conversion failure into null. The static parser works the other way, turning a short
 * code into ZusatzStoffAnteil objects, each with a fresh FormmasseZusatzStoff that holds only its
 * Kuerzel.
 */
using Telvibex.Datamodel.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telvibex.Datamodel.Plastics 
{
    public class FormmasseZusatzStoff : ObjBase
    {
        /// <summary>
        /// Each member carries a StrValue text beside its number; Undef = 0 is what Gestalt holds
        /// on a fresh instance.
        /// </summary>
        public enum EGestalt
        {
            [StrValue("Undef")]
            Undef = 0,

            [StrValue("Faserförmig")]
            FaserFoermig = 10,


        }

        private string _beschreibung;
        public string Beschreibung {
            set
            {
                _beschreibung = value;

            }
            get => _beschreibung; 
        }

        private string _beschreibungEn;
        public string BeschreibungEn {
            set
            {
                _beschreibungEn = value;

            }
            get => _beschreibungEn; 
        }

        private ECreationContext _creationContext;
        public ECreationContext CreationContext {
            set
            {
                _creationContext = value;

            }
            get => _creationContext; 
        }

        public string DichteAngabe {
            get
            {
                if (this._stoffEigenschaftsWerte == null || !this._stoffEigenschaftsWerte.Any())
                {
                    return null;
                }

                // FirstOrDefault takes the first Dichte entry, so duplicate keys still give a
                // result here, unlike SingleOrDefault in the Get methods.
                var dichteAngabe = _stoffEigenschaftsWerte.FirstOrDefault(m => m.Eigenschaft.Key == "Dichte");

                if (dichteAngabe == null)
                {
                    return null;
                }

                // Joins the raw strings without conversion, e.g. WertVon 1.2, WertBis 1.4 and unit
                // Kuerzel u give 1.2...1.4 u.
                return dichteAngabe.WertVon + "..." + dichteAngabe.WertBis + " " + dichteAngabe.Eigenschaft.Einheit.Kuerzel;

            }


        }

        public double? DichteVon
        {
            get
            {
                try
                {
                    // With no Dichte entry, reading WertVon on the null result throws and the
                    // catch returns null, as it does when the list is null or ConvertToDouble
                    // fails.
                    return ConvertToDouble(_stoffEigenschaftsWerte.FirstOrDefault(m => m.Eigenschaft.Key == "Dichte").WertVon);
                }
                catch (Exception)
                {

                    return null;
                }
            }
        }

        private EGestalt _gestalt;
        public EGestalt Gestalt {
            set
            {
                _gestalt = value;

            }
            get => _gestalt; 
        }

        private string _kuerzel;
        public string Kuerzel {
            set
            {
                _kuerzel = value;

            }
            get => _kuerzel; 
        }

        /// <summary>
        /// Starts empty, but the setter accepts null; DichteAngabe checks for that, while the other
        /// getters rely on their catch blocks.
        /// </summary>
        private List<StoffEigenschaftsWert> _stoffEigenschaftsWerte = new List<StoffEigenschaftsWert>();
       
        public virtual List<StoffEigenschaftsWert> StoffEigenschaftsWerte
        {
            get { return _stoffEigenschaftsWerte; }
            set
            {
                _stoffEigenschaftsWerte = value;
            }
        }

        public double? VerschleissFaktorMax
        {
            get
            {
                // The key must equal Eigenschaft.Key exactly as written; the maximum reads
                // WertBis, the minimum below reads WertVon.
                return GetStoffeigenschaftswertBis("WerkzeugVerschleissFator");
            }
        }

        public double? VerschleissFaktorMin
        {
            get
            {
                return GetStoffeigenschaftswertVon("WerkzeugVerschleissFator");
            }
        }

        public static List<ZusatzStoffAnteil> CreateAnteileListeVonKurzeichenTeil(string zusatzStoffAngaben)
        {
            //GF20/ASK40+SB10
            Regex regExAnteil;
            Match matchAnteil;
            // Every group is optional, so the match begins at index 0; group 2 drops the optional
            // parentheses and stops at the first character outside the class.
            regExAnteil = new Regex(@"(\()?([A-Z,+,0-9]{1,})?(\))?");
            matchAnteil = regExAnteil.Match(zusatzStoffAngaben);

            List<KeyValuePair<string, double>> zusatzStoffeAnteile = new List<KeyValuePair<string, double>>();

            // Trace for (GF30+MD10): group 2 is GF30+MD10, the parts give GF with 30 and MD with
            // 10, so two shares are returned.
            foreach (var s in matchAnteil.Groups[2].Value.Split('+'))
            {
                Regex regExTypAnteil;
                Match matchTypAnteil;
                // At most two digits are read per part, so each share is taken as 0 to 99.
                regExTypAnteil = new Regex(@"([A-Z]{1,})([0-9]{1,2})");
                matchTypAnteil = regExTypAnteil.Match(s);
                zusatzStoffeAnteile.Add(new KeyValuePair<string, double>(matchTypAnteil.Groups[1].Value, ConvertToDouble(matchTypAnteil.Groups[2].Value)));
            }

            List<ZusatzStoffAnteil> anteileListe = new List<ZusatzStoffAnteil>();
            foreach (var zusatzStoffeAnteil in zusatzStoffeAnteile)
            {
                ZusatzStoffAnteil myAnteil = new ZusatzStoffAnteil();
                // Only Kuerzel and ProzentVon are filled; the new object's texts, Gestalt and
                // property values stay at their defaults.
                myAnteil.FormmasseZusatzStoff =new FormmasseZusatzStoff();
                myAnteil.FormmasseZusatzStoff.Kuerzel = zusatzStoffeAnteil.Key;
                myAnteil.ProzentVon = zusatzStoffeAnteil.Value;
                anteileListe.Add(myAnteil);
            }

            return anteileListe;

        }

        public string GetBeschreibung(string currentCulture)
        {
            // Only the exact string de selects the German text; anything else, including de-DE or
            // null, returns BeschreibungEn.
            return currentCulture == "de" ? _beschreibung : _beschreibungEn;
        }

        public double? GetStoffeigenschaftswertBis(string nameStoffeigenschaft)
        {
            try
            {
                // SingleOrDefault throws when two entries share the key; the catch turns that, a
                // null list or a failed conversion into null, so null can mean missing, duplicated
                // or unreadable.
                StoffEigenschaftsWert stoffeigenschaftsWert = _stoffEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft.Key == nameStoffeigenschaft);

                if (stoffeigenschaftsWert == null)
                {
                    return null;
                }

                


                return ConvertToDouble(stoffeigenschaftsWert.WertBis);
            }
            catch (Exception)
            {

                return null;
            }
        }

        public double? GetStoffeigenschaftswertVon(string nameStoffeigenschaft)
        {
            try
            {
                StoffEigenschaftsWert stoffeigenschaftsWert = _stoffEigenschaftsWerte.SingleOrDefault(m => m.Eigenschaft.Key == nameStoffeigenschaft);

                if (stoffeigenschaftsWert == null)
                {
                    return null;
                }





                return ConvertToDouble(stoffeigenschaftsWert.WertVon);
            }
            catch (Exception)
            {

                return null;
            }
        }
    }
}
