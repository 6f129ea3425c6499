/*
 * Holds one VerarbeitungsEigenschafts entry with Bezeichnung texts, a TypeOfValue code and an
 * EntityState. It can be tied to an Einheiten, a Ferigungsverfahrens and a Normen, each of which
 * keeps a collection of these entries. PropertyChanges and VerarbeitungsEigenschaftsWerts rows
 * reference it in turn.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class VerarbeitungsEigenschafts
{
    /// <summary>
    /// Both collections start empty rather than null.
    /// </summary>
    public VerarbeitungsEigenschafts()
    {
        this.PropertyChanges = new HashSet<PropertyChanges>();
        this.VerarbeitungsEigenschaftsWerts = new HashSet<VerarbeitungsEigenschaftsWerts>();
    }

    public long Id { get; set; }
    public string Bezeichnung { get; set; }
    public string BezeichnungEn { get; set; }
    public int TypeOfValue { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// All three ids are nullable and null on a new instance.
    /// </summary>
    public Nullable<long> Einheit_Id { get; set; }
    public Nullable<long> FertigungsVerfahren_Id { get; set; }
    public Nullable<long> PruefNorm_Id { get; set; }

    public virtual Einheiten Einheiten { get; set; }
    public virtual Ferigungsverfahrens Ferigungsverfahrens { get; set; }
    public virtual Normen Normen { get; set; }
    public virtual ICollection<PropertyChanges> PropertyChanges { get; set; }
    public virtual ICollection<VerarbeitungsEigenschaftsWerts> VerarbeitungsEigenschaftsWerts { get; set; }
}
}
