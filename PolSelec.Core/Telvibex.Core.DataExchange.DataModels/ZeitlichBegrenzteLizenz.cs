/*
 * Imports System for DateTime, used by the date properties below. The class keeps license, order
 * and user contact fields together in one flat object with no logic.
 */
using System;

namespace Telvibex.Core.DataExchange.DataModels
{
    /// <summary>
    /// Zeitlich begrenzte Lizenz
    /// </summary>
    public class ZeitlichBegrenzteLizenz
    {
        public string SoftwareName { get; set; }
        public string BestellNummer { get; set; }
        /// <summary>
        /// Non-nullable, so an unassigned value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AblaufDatum { get; set; }
        /// <summary>
        /// Nullable, so null can stand apart from any real date.
        /// </summary>
        public DateTime? LetzteAblaufEmailGesendet { get; set; }
        public string Anrede { get; set; }
        public string KundenNummer { get; set; }
        public string SwUserEMail { get; set; }
        public string Language { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }

        /// <summary>
        /// Like AblaufDatum, this reads as DateTime.MinValue when it is never assigned.
        /// </summary>
        public DateTime KundenSettingsErstellt { get; set; }
        public string KundenSettingsComment { get; set; }
    }
}
