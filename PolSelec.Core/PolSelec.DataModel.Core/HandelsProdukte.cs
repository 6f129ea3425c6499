/*
 * Holds one HandelsProdukte entry with a Designation, an optional Hersteller and a
 * PolSelecFormStoffe collection. PolSelecFormStoffe also keeps a HandelsProdukte collection, so
 * the link is a collection on both sides.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class HandelsProdukte
{
    public HandelsProdukte()
    {
        this.PolSelecFormStoffe = new HashSet<PolSelecFormStoffe>();
    }

    public long Id { get; set; }
    public string Designation { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public Nullable<long> Hersteller_Id { get; set; }

    public virtual Hersteller Hersteller { get; set; }
    public virtual ICollection<PolSelecFormStoffe> PolSelecFormStoffe { get; set; }
}
}
