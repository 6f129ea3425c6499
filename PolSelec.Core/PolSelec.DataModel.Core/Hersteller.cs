/*
 * Holds one Hersteller with a Name and the HandelsProdukte that reference it through their own
 * Hersteller property; the constructor starts that collection empty rather than null.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Hersteller
{
    public Hersteller()
    {
        this.HandelsProdukte = new HashSet<HandelsProdukte>();
    }

    public long Id { get; set; }
    public string Name { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }

    public virtual ICollection<HandelsProdukte> HandelsProdukte { get; set; }
}
}
