/*
 * Holds one Ferigungsverfahrens entry with texts and their En counterparts. PropertyChanges and
 * VerarbeitungsEigenschafts each reference one Ferigungsverfahrens, and the two collections here
 * hold those rows.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Ferigungsverfahrens
{
    public Ferigungsverfahrens()
    {
        // Both collections start empty, so callers can add without a null check.
        this.PropertyChanges = new HashSet<PropertyChanges>();
        this.VerarbeitungsEigenschafts = new HashSet<VerarbeitungsEigenschafts>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    public string Bezeichnung { get; set; }
    public string BezeichnungEn { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }

    public virtual ICollection<PropertyChanges> PropertyChanges { get; set; }
    public virtual ICollection<VerarbeitungsEigenschafts> VerarbeitungsEigenschafts { get; set; }
}
}
