/*
 * Holds one Polymere entry with Kuerzel and Beschreibung texts plus En counterparts,
 * PolymerStruktur and CreationContext codes, and the FormStoffe whose Polymere property points to
 * it.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Polymere
{
    public Polymere()
    {
        // Starts the collection empty rather than null.
        this.FormStoffe = new HashSet<FormStoffe>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public int CreationContext { get; set; }
    public string Kuerzel { get; set; }
    public int PolymerStruktur { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public string BeschreibungEn { get; set; }
    public string KuerzelEn { get; set; }

    public virtual ICollection<FormStoffe> FormStoffe { get; set; }
}
}
