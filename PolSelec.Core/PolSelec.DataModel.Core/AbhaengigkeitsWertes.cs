/*
 * Holds an XWert with a YWertVon/YWertBis pair and bookkeeping fields, and can point to one
 * PropertyChanges; PropertyChanges keeps the reverse collection of these rows.
 */
using System;

namespace PolSelec.DataModel.Core{
public class AbhaengigkeitsWertes
{
    public long Id { get; set; }
    public string XWert { get; set; }
    /// <summary>
    /// All three values stay plain strings, so nothing here parses them or orders YWertVon against
    /// YWertBis.
    /// </summary>
    public string YWertBis { get; set; }
    public string YWertVon { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public Nullable<long> PropertyChanges_Id { get; set; }

    public virtual PropertyChanges PropertyChanges { get; set; }
}
}
