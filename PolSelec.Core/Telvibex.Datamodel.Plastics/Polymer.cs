/*
 * Describes a base polymer with German and English abbreviations and descriptions and a structure
 * class. It turns the structure value into localized text from the shared resource class.
 * FormStoff reads Kuerzel and KuerzelEn to build designations, and it calls the static text method
 * for its own polymer.
 */
using Telvibex.Common.Language;
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Plastics
{
    public class Polymer : ObjBase
    {
        /// <summary>
        /// Numbered in steps of ten with gaps, grouping thermoplastics, thermoplastic elastomers
        /// and thermosets.
        /// </summary>
        public enum EPolymerStruktur
        {
            Undef = 0,

            AmorpherThermoplast = 10,
            TeilkristallinerThermoplast = 20,
            MesomorpherThermoplast = 25,

            AmorpherThermoplastischerElastomer = 30,
            TeilKristThermoplastischerElastomer = 40,

            DuroplastAmorph = 60
        }

        private string _beschreibung;
        public string Beschreibung
        {
            get { return _beschreibung; }
            set { _beschreibung = value; }
        }

        private string _beschreibungEn;
        public string BeschreibungEn
        {
            get { return _beschreibungEn; }
            set { _beschreibungEn = value; }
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

        private string _kuerzel;
        public string Kuerzel
        {
            get { return _kuerzel; }
            set { _kuerzel = value; }
        }

        private string _kuerzelEn;
        public string KuerzelEn
        {
            get { return _kuerzelEn; }
            set { _kuerzelEn = value; }
        }

        private EPolymerStruktur _polymerStruktur;
        public EPolymerStruktur PolymerStruktur
        {
            get { return _polymerStruktur; }
            set { _polymerStruktur = value; }
        }

        /// <summary>
        /// Returns null for a null argument and for any value without a case, including Undef. Each
        /// other member maps to one resource string.
        /// </summary>
        public static string GetPolymerStrukturAsText(EPolymerStruktur? polymerStruktur)
        {
            if (!polymerStruktur.HasValue)
            {
                return null;
            }
            if (polymerStruktur.HasValue)
            {
                switch (polymerStruktur.Value)
                {
                    case EPolymerStruktur.AmorpherThermoplast:
                        return Telvibex.Common.Language.Properties.Resources.amorpher_Thermoplast;
                    case EPolymerStruktur.AmorpherThermoplastischerElastomer:
                        return Telvibex.Common.Language.Properties.Resources.amorpher_thermoplastischer_Elastomer;
                    case EPolymerStruktur.MesomorpherThermoplast:
                        return Telvibex.Common.Language.Properties.Resources.mesomorpher_Thermoplast;
                    case EPolymerStruktur.TeilkristallinerThermoplast:
                        return Telvibex.Common.Language.Properties.Resources.teilkristalliner_Thermoplast;
                    case EPolymerStruktur.TeilKristThermoplastischerElastomer:
                        return Telvibex.Common.Language.Properties.Resources.teilkristalliner_thermoplastischer_Elastomer;
                    case EPolymerStruktur.DuroplastAmorph:
                        return Telvibex.Common.Language.Properties.Resources.amorpher_Duroplast;
                    default:
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the exact code "de" selects the German description. Any other value, including
        /// null, returns the English one.
        /// </summary>
        public string GetBeschreibung(string currentCulture)
        {
            return currentCulture == "de" ? _beschreibung : _beschreibungEn;
        }
    }
}
