/*
 * Holds one FormStoffe entry tied to a Polymere and optionally to a Normen. It gathers four
 * collections whose element types each reference a FormStoffe: PropertyChanges,
 * VerarbeitungsEigenschaftsWerts, ZusatzStoffAnteils and StoffEigenschaftswerte.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class FormStoffe
{
    /// <summary>
    /// All four collections start empty rather than null.
    /// </summary>
    public FormStoffe()
    {
        this.PropertyChanges = new HashSet<PropertyChanges>();
        this.VerarbeitungsEigenschaftsWerts = new HashSet<VerarbeitungsEigenschaftsWerts>();
        this.ZusatzStoffAnteils = new HashSet<ZusatzStoffAnteils>();
        this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
    }

    public long Id { get; set; }
    public int CreationContext { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Norm_Id is nullable while Polymer_Id is not, so a new instance has Polymer_Id 0 and Norm_Id
    /// null until set.
    /// </summary>
    public Nullable<long> Norm_Id { get; set; }
    public long Polymer_Id { get; set; }

    public virtual Polymere Polymere { get; set; }
    public virtual Normen Normen { get; set; }
    public virtual ICollection<PropertyChanges> PropertyChanges { get; set; }
    public virtual ICollection<VerarbeitungsEigenschaftsWerts> VerarbeitungsEigenschaftsWerts { get; set; }
    public virtual ICollection<ZusatzStoffAnteils> ZusatzStoffAnteils { get; set; }
    public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
}
}
