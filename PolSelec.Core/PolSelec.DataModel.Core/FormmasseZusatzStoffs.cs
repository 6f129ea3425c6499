/*
 * Holds one FormmasseZusatzStoffs entry with Kuerzel, Beschreibung and BeschreibungEn, Gestalt and
 * CreationContext codes, and an EntityState next to State. ZusatzStoffAnteils and
 * StoffEigenschaftswerte rows each reference one of these entries.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class FormmasseZusatzStoffs
{
    /// <summary>
    /// Both collections start empty, so callers can add without a null check.
    /// </summary>
    public FormmasseZusatzStoffs()
    {
        this.ZusatzStoffAnteils = new HashSet<ZusatzStoffAnteils>();
        this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public int CreationContext { get; set; }
    public int Gestalt { get; set; }
    public string Kuerzel { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public string BeschreibungEn { get; set; }

    public virtual ICollection<ZusatzStoffAnteils> ZusatzStoffAnteils { get; set; }
    public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
}
}
