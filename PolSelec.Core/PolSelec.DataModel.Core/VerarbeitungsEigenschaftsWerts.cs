/*
 * Holds a WertVon/WertBis string pair linking a VerarbeitungsEigenschafts to a FormStoffe; both of
 * those types keep a collection of these rows.
 */
using System;

namespace PolSelec.DataModel.Core{
public class VerarbeitungsEigenschaftsWerts
{
    public long Id { get; set; }
    public string WertVon { get; set; }
    public string WertBis { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Both ids are nullable, so either side may be absent.
    /// </summary>
    public Nullable<long> VerarbeitungsEigenschaft_Id { get; set; }
    public Nullable<long> FormStoff_Id { get; set; }

    public virtual FormStoffe FormStoffe { get; set; }
    public virtual VerarbeitungsEigenschafts VerarbeitungsEigenschafts { get; set; }
}
}
