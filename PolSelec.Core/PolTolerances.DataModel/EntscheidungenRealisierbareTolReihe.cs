/*
 * Records the answers to a questionnaire of manufacturing and quality decisions and turns them
 * into a tolerance-series class. Eight choices are nullable enums, so they can stand unanswered.
 * Six yes/no answers are plain bools that default to false. Callers need
 * AlleEntscheidungenGetroffen to be true before calling GetPoints, because GetPoints reads .Value
 * on the nullable choices; the resulting sum is then passed to GetResult. Reset returns the enum
 * choices to unanswered but leaves the bool answers as they are.
 */
using System;

using PolTolerances.Definitions;


namespace PolTolerances.DataModel
{
    public class EntscheidungenRealisierbareTolReihe
    {
        private bool _ftkMitComputerunterstuetzung;
        private bool _ftkGeringeAnzahlEngTolMasze;
        private bool _frmMaszhaltigRelEigenschaften; /* Formmaßhaltige relevante Eigenschaften in der Ebene oder alle Teile eingetroffen zulässig */
        private bool _keinRecyclatZusatz;
        private bool _handlingsGeraete; /*Handhabungsgeräte für größere Bauteile"*/

        /// <summary>
        /// When false, the QS points come from QsErweitertePruefung, which then has to be set.
        /// </summary>
        private bool _qsUeblichePruefungen; // oder erweitert, wenn false

        //die entscheidungen kann man zurücksetzen auf default
        private E_Verpackung? _verpackung;  // Übliche | Spezielle oder Null wenn zurückgesetzt
        private E_EinlegeTeile? _einlegeTeile;
        private E_FertBedingungenFert? _fertBedFertigung;
        private E_FertBedingungenMasch? _fertBedMasch;
        private E_Personal? _personal;
        private E_Typware? _typWare;
        private E_Werkzeug? _wkzAnforderung;
        /// <summary>
        /// Read only when QsUeblichePruefungen is false, both in GetPoints and in
        /// AlleEntscheidungenGetroffen.
        /// </summary>
        private E_QsPruefung? _qsErweitertePruefung;
        
        public E_Verpackung? Verpackung
        {
            get { return _verpackung; }
            set { _verpackung = value; }
        }
        public E_EinlegeTeile? EinlegeTeile
        {
            get { return _einlegeTeile; }
            set { _einlegeTeile = value; }
        }
        public E_FertBedingungenFert? FertBedFertigung
        {
            get { return _fertBedFertigung; }
            set { _fertBedFertigung = value; }
        }
        public E_FertBedingungenMasch? FertBedMasch
        {
            get { return _fertBedMasch; }
            set { _fertBedMasch = value; }
        }
        public E_Personal? Personal
        {
            get { return _personal; }
            set { _personal = value; }
        }
        public E_Typware? TypWare
        {
            get { return _typWare; }
            set { _typWare = value; }
        }
        public E_Werkzeug? WkzAnforderung
        {
            get { return _wkzAnforderung; }
            set { _wkzAnforderung = value; }
        }
        public E_QsPruefung? QsErweitertePruefung
        {
            get { return _qsErweitertePruefung; }
            set { _qsErweitertePruefung = value; }
        }

        public bool FtkMitComputerunterstuetzung
        {
            get { return _ftkMitComputerunterstuetzung; }
            set { _ftkMitComputerunterstuetzung = value; }
        }
        public bool FtkGeringeAnzahlEngTolMasze
        {
            get { return _ftkGeringeAnzahlEngTolMasze; }
            set { _ftkGeringeAnzahlEngTolMasze = value; }
        }
        public bool FrmMaszhaltigRelEigenschaften
        {
            get { return _frmMaszhaltigRelEigenschaften; }
            set { _frmMaszhaltigRelEigenschaften = value; }
        }
        public bool KeinRecyclatZusatz
        {
            get { return _keinRecyclatZusatz; }
            set { _keinRecyclatZusatz = value; }
        }
        public bool HandlingsGeraete
        {
            get { return _handlingsGeraete; }
            set { _handlingsGeraete = value; }
        }
        public bool QsUeblichePruefungen
        {
            get { return _qsUeblichePruefungen; }
            set { _qsUeblichePruefungen = value; }
        }


        /// <summary>
        /// Berechnet die Punkte-Anzahl dieser Entscheidungen
        /// </summary>
        /// <returns></returns>
        public Nullable<int> GetPoints()
        {
            // Nine answers always add at least 1 point each, and the others add 0 or more. The
            // 3-point options are BesondersGeschult, Werkzeug Hoch and SpeziellProzessueberwacht,
            // and they lift the maximum to 26, so the sum always lies between 9 and 26.
            int summe = 0;

            // Computer support scores 2 and its absence 1, so this answer never adds zero.
            if (this.FtkMitComputerunterstuetzung)
                summe = summe + 2;
            else
                summe = summe + 1;

            
            if (this.FtkGeringeAnzahlEngTolMasze) summe++;

            if (this.FrmMaszhaltigRelEigenschaften) summe = summe + 2;

            // Reading .Value here and in the lines below throws InvalidOperationException if the
            // choice is still null.
            if (this.TypWare.Value == E_Typware.Formmasse) summe = summe + 1; else summe = summe + 2;

            if (this.KeinRecyclatZusatz) summe++;

            if (this.FertBedMasch.Value == E_FertBedingungenMasch.Standard) summe = summe + 1; else summe = summe + 2;

            if (this.FertBedFertigung.Value == E_FertBedingungenFert.Normal) summe = summe + 1; else summe = summe + 2;

            // Three levels: Angelernt scores 1, Ausgebildet 2, and any other value
            // (BesondersGeschult) 3.
            if (this.Personal.Value == E_Personal.Angelernt) summe = summe + 1; else
            
            if (this.Personal.Value == E_Personal.Ausgebildet) summe = summe + 2; else
                summe = summe + 3;

            if (this.HandlingsGeraete) summe = summe + 1;

            if (this.EinlegeTeile.Value == E_EinlegeTeile.Keine) summe = summe + 1; else summe = summe + 2;

            if (this.WkzAnforderung.Value == E_Werkzeug.Normal) summe = summe + 1; else summe = summe + 3;

            // Usual checks score 1 and skip QsErweitertePruefung. Otherwise EngMaschig scores 2
            // and SpeziellProzessueberwacht 3.
            if (this.QsUeblichePruefungen) summe = summe + 1; else
            
            if (this.QsErweitertePruefung.Value == E_QsPruefung.EngMaschig) summe = summe + 2; else
                summe = summe + 3;

            if (this.Verpackung.Value == E_Verpackung.Ueblich) summe = summe + 1; else summe = summe + 2;


            // Example: all bools false and every enum at its first member gives 9. Switching
            // Werkzeug to Hoch and Personal to BesondersGeschult adds 2 each, giving 13.
            return (summe);
        }


        /// <summary>
        /// Berechnet das Ergebnis der Toleranzreihen-Frage
        /// </summary>
        /// <returns></returns>
        public Nullable<ETypeOfToleranzreihe> GetResult(Nullable<int> points)
        {
            // The thresholds use strict >, so 25–26 gives Sonderfertigung, 23–24 Präzision, 17–22
            // Genau and 10–16 Normal. A score of 9 or a null points value returns null, since
            // lifted comparisons with null are false. Example: 13 gives Normalfertigung.
            if (points > 24) return (ETypeOfToleranzreihe.PraezisionsSonderfertigung);
            if (points > 22) return (ETypeOfToleranzreihe.Praezisionsfertigung);
            if (points > 16) return (ETypeOfToleranzreihe.Genaufertigung);
            if (points > 9) return (ETypeOfToleranzreihe.Normalfertigung);

            return (null);
        }


        /// <summary>
        /// Setzt alle Entscheidungen auf Default-Werte zurück
        /// </summary>
        public void Reset()
        {
            // Only the eight nullable choices are cleared; the six bool answers keep their current
            // values.
            this.QsErweitertePruefung= null;
            this.Verpackung = null;
            this.EinlegeTeile = null;
            this.FertBedFertigung = null;
            this.FertBedMasch = null;
            this.Personal = null;
            this.TypWare = null;
            this.WkzAnforderung = null;
        }


        /// <summary>
        /// Berechnet, ob alle Entscheidungen getroffen sind
        /// </summary>
        /// <returns></returns>
        public bool AlleEntscheidungenGetroffen()
        {
            // Covers the seven enum choices that GetPoints always reads; the first missing one
            // returns false.
            if (!this.EinlegeTeile.HasValue) return (false);

            if (!this.FertBedFertigung.HasValue) return (false);
            if (!this.FertBedMasch.HasValue) return (false);
            if (!this.Personal.HasValue) return (false);
            if (!this.TypWare.HasValue) return (false);
            if (!this.Verpackung.HasValue) return (false);
            if (!this.WkzAnforderung.HasValue) return (false);

            // QsErweitertePruefung is required only when the usual QS checks are not chosen, which
            // matches the branch in GetPoints.
            if (!this.QsUeblichePruefungen)
                if (!this.QsErweitertePruefung.HasValue) return (false);


            return (true);
        }
        
        
        #region Enumerations

        /// <summary>
        /// Except in E_QsPruefung, the first member of each enum is the answer that scores 1 point
        /// in GetPoints.
        /// </summary>
        public enum E_Verpackung {
            Ueblich,
            Speziell
        }
        public enum E_EinlegeTeile {
            Keine,
            MitReduziertenToleranzen
        }
        public enum E_FertBedingungenFert { 
            Normal,
            Eingeschraenkt
        }
        public enum E_FertBedingungenMasch {
            Standard,
            Geregelt
        }
        public enum E_Personal {
            Angelernt,
            Ausgebildet,
            BesondersGeschult
        }
        public enum E_Typware {
            Formmasse,
            Spezifizierte
        }
        public enum E_Werkzeug {
            Normal,
            Hoch
        }
        public enum E_QsPruefung {
            EngMaschig,
            SpeziellProzessueberwacht
        }

        #endregion
    }
}
