namespace PolSelec.Definitions.Core
{
    public class EnumDefinitions
    {
        public EnumDefinitions()
        {

        }

        /// <summary>
        /// Typ einer Anforderung
        /// </summary>
        public enum ETypeOfForderung
        {
            /// <summary>
            /// Undef is 0, the value an unset field of this type holds.
            /// </summary>
            Undef = 0,
            /// <summary>
            /// AttributForderung and the members after it take 1, 2 and 3 by position, so inserting
            /// a member above one of them changes its numeric value.
            /// </summary>
            AttributForderung,
            BereichsForderung,

            /// <summary>
            /// "Bereichs-Anforderung Mehrfachauswahl"
            /// </summary>
            BereichsforderungMehrfachAuswahl
        }

        /// <summary>
        /// Definition der Stabilisierungen
        /// </summary>
        public enum ETypeOfStablisierung
        {
            NichtStabilisiert = 0,
            /// <summary>
            /// Values are spaced by 10; casting any other integer gives an unnamed value.
            /// </summary>
            WaermeStabilisiert = 10,
            HydrolyseStabilisiert = 20,
            LichWitterungsStabilisiert = 30,
        }

        /// <summary>
        /// Typ eines Dokumentes
        /// </summary>
        public enum ETypeOfDocumentData
        {
            ImagePng = 1,
        }

        /// <summary>
        /// Typ eines klimatischen Umfelds
        /// </summary>
        public enum ETypeOfKlima
        {
            FreiluftKlima = 1,
            RaumluftKlima = 5,
        }

        /// <summary>
        /// Typ eines klimat. Werts
        /// </summary>
        public enum ETypeOfKlimaWert
        {
            UV_Strahlung = 1,
            MinimalTemperatur = 2,
            MaximalTemperatur = 3,
            MittlereTemperatur = 4,
        }

        /// <summary>
        /// Angabe einer Region (RegionsKennung)
        /// </summary>
        public enum ETypeOfRegion : int
        {
            /// <summary>
            /// No member is 0, so default(ETypeOfRegion) names no region; the other enums starting
            /// at 1 behave the same.
            /// </summary>
            Afrika = 1,
            Asien = 2,
            Australien = 3,
            Europa = 4,
            Mittelamerika = 5,
            Nordamerika = 6,
            Suedamerika = 7,
            Global = 8,
        }

        /// <summary>
        /// Definition, wie die Zusatzattribute berechnet werden sollen
        /// </summary>
        public enum ETypeOfAdditionsRegel
        {
            Linear = 1,
            Logarithmisch = 2,
        }
    }
}
