namespace PolTolerances.Definitions
{
    public abstract class Constants
    {
        /// <summary>
        /// These strings equal the ETypeOfToleranzNorm member names, so a member's ToString()
        /// matches them. Rename both together.
        /// </summary>
        public const string NORM_DIN16742 = "DIN16742";
        public const string NORM_ISO20457 = "ISO20457";
    }

    public enum ETypeOfToleranzNorm
    {
        DIN16742,
        ISO20457
    }

    public enum ETypeOfToleranzreihe
    {
        /// <summary>
        /// Values are implicit, 0 to 3 in declaration order, so inserting or reordering members
        /// shifts the numbers. Normalfertigung is the default.
        /// </summary>
        Normalfertigung,
        Genaufertigung,
        Praezisionsfertigung,
        PraezisionsSonderfertigung
    }

    public enum ETypeOfTransformation
    {
        /// <summary>
        /// Undef is 0, so a field never assigned reads as Undef.
        /// </summary>
        Undef = 0,
        Abf_Nach_AWB = 1,
        Awb_Nach_Abf = 2,
        Keine = 3
    }

    public enum ERichtungOfMaßÄnderung
    {
        Maßvergrößerung = 10,
        Maßverkleinerung = 20
    }

    public enum ETypeOfPlastics
    {
        Thermoplast = 10,
        Duroplast = 20
    }

    public enum ETypeOfToleranzKontext
    {
        GroessenMasz = 1,
        PositionsToleranz = 2,
        Profilform = 3
    }

    public enum ETypeOfMasz
    {
        LaengenMasz = 10,
        Durchmesser = 20,
        /// <summary>
        /// Undef is 99, not 0, so default(ETypeOfMasz) and any unassigned field hold 0, which names
        /// no member here.
        /// </summary>
        Undef = 99
    }

    public enum ETypeOfMaszbezugsSystem
    {
        Undef = 0,
        Abf = 10,
        Awb = 20
    }
    public enum ETypeOfBewertungsMethode_ABF
    {
        PunktBewertung = 10,
        ZuordnungsHilfe = 20
    }
    /// <summary>
    /// gibt an, ob ein Merkmal der ABF in einem Werkzeug bestimmt wird (1), oder in einem anderen Bauteil bzw. Fertigungsprozess (2)
    /// </summary>
    public enum ETypeOfMaszKontext : int
    {
        werkzeugebunden = 1,
        nichtWerkzeuggebunden = 2
    }

    /// <summary>
    /// Festlegung einer Passung, indem man fordert, daß entweder eine vorgewählte Welle in eine Bohrung bzw. eine vorgewählte Bohrung in eine Welle passen muss.
    /// Das System, das in Wirklichkeit für die Festlegung aktiv ist, wird mit dem Parameter ETypeOfPassungsSystem übergeben.
    /// </summary>
    public enum ETypeOfPassungsSystem
    {
        EinheitsWelle = 10,
        EinheitsBohrung = 20
    }

    public enum ETypeOfProject
    {
        /// <summary>
        /// Unknown is 0, so it is the default value.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Ein Kunststoffteil unter einem Auftrag vom Bauteiltyp
        /// </summary>
        KunststoffTeil_UnterAwb = 1,
        /// <summary>
        /// Ein Teil, das nicht aus Kunststoff besteht (ist also ein Metallteil o.ä.) unter einem Auftrag vom Bauteiltyp
        ///(metallisches) Einlegeteile gehören dazu
        /// </summary>
        KeinKunststoffTeil_UnterAwb = 2,
        /// <summary>
        /// ein Kunststoffteil unter einem Auftrag vom Typ Abf
        /// </summary>
        KunststoffTeil_UnterAbf = 3
    }

    public enum EUserActionContext
    {
        Nothing,
        ObjectEdited,
        ObjectDeleted,
        ObjectAdded
    }
}
