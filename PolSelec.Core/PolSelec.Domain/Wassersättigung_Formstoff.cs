/*
 * Holds one display row: a material, its water saturation after water storage, and the value
 * computed for the climate zone, each given as a lower and an upper bound that may be null. The
 * four bounds sit in private fields and are set through the inherited SetField, as in the other
 * domain classes.
 */
namespace PolSelec.Domain
{
    /// <summary>
    /// Zeile der Wassersättigung: Formstoff, seine Wassersättigung nach Wasserlagerung und der für die Klimazone
    /// berechnete Wert
    /// </summary>
    public class Wassersättigung_Formstoff : DmBase
    {
        private double? _berechneterWasserSättigungsKonzentrationKlima_Bis;
        private double? _berechneterWasserSättigungsKonzentrationKlima_Von;
        private double? _wasserSättigungsKonzentrationWasserLagerung_Bis;
        private double? _wasserSättigungsKonzentrationWasserLagerung_Von;

        /// <summary>
        /// The material reference is a plain auto-property, so unlike the four bounds it is not set
        /// through SetField.
        /// </summary>
        public DmPolSelecFormStoff DomainPolSelecFormStoff { get; set; }

        public double? WasserSättigungsKonzentrationWasserLagerung_Von
        {
            get => _wasserSättigungsKonzentrationWasserLagerung_Von;
            set => SetField(ref _wasserSättigungsKonzentrationWasserLagerung_Von, value);
        }

        public double? WasserSättigungsKonzentrationWasserLagerung_Bis
        {
            get => _wasserSättigungsKonzentrationWasserLagerung_Bis;
            set => SetField(ref _wasserSättigungsKonzentrationWasserLagerung_Bis, value);
        }

        /// <summary>
        /// The climate values are set here but not computed here.
        /// </summary>
        public double? BerechneterWasserSättigungsKonzentrationKlima_Von
        {
            get => _berechneterWasserSättigungsKonzentrationKlima_Von;
            set => SetField(ref _berechneterWasserSättigungsKonzentrationKlima_Von, value);
        }

        public double? BerechneterWasserSättigungsKonzentrationKlima_Bis
        {
            get => _berechneterWasserSättigungsKonzentrationKlima_Bis;
            set => SetField(ref _berechneterWasserSättigungsKonzentrationKlima_Bis, value);
        }
    }
}
