/*
 * Holds a WertVon/WertBis string pair for one Stoffeigenschaften, attached to a FormStoffe, a
 * FormmasseZusatzStoffs or both; each of those three types keeps a collection of these rows.
 */
using System;

namespace PolSelec.DataModel.Core{
public class StoffEigenschaftswerte
{
    public long Id { get; set; }
    public string WertBis { get; set; }
    public string WertVon { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Eigenschaft_Id is non-nullable, while the other two ids may be null, and nothing here
    /// requires either to be set.
    /// </summary>
    public long Eigenschaft_Id { get; set; }
    public Nullable<long> FormStoff_Id { get; set; }
    public Nullable<long> FormmasseZusatzStoff_Id { get; set; }

    public virtual FormmasseZusatzStoffs FormmasseZusatzStoffs { get; set; }
    public virtual FormStoffe FormStoffe { get; set; }
    public virtual Stoffeigenschaften Stoffeigenschaften { get; set; }
}
}
