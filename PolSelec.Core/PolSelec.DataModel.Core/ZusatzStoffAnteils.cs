/*
 * Holds a ProzentVon/ProzentBis share linking a FormmasseZusatzStoffs to a FormStoffe, each of
 * which keeps a collection of these rows.
 */
using System;

namespace PolSelec.DataModel.Core{
public class ZusatzStoffAnteils
{
    public long Id { get; set; }
    /// <summary>
    /// ProzentBis may be null while ProzentVon always holds a double; nothing here checks their
    /// order.
    /// </summary>
    public double ProzentVon { get; set; }
    public Nullable<double> ProzentBis { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public Nullable<long> FormmasseZusatzStoff_Id { get; set; }
    public Nullable<long> FormStoff_Id { get; set; }

    public virtual FormmasseZusatzStoffs FormmasseZusatzStoffs { get; set; }
    public virtual FormStoffe FormStoffe { get; set; }
}
}
