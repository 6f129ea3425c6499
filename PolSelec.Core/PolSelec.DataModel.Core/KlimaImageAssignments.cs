/*
 * Ties one Dokumente entry to a TypeOfKlimaWert and TypeOfRegion pair.
 */
using System;

namespace PolSelec.DataModel.Core{
public class KlimaImageAssignments
{
    public long Id { get; set; }
    public int TypeOfKlimaWert { get; set; }
    public int TypeOfRegion { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Non-nullable, so a new instance holds 0 here until set.
    /// </summary>
    public long Image_Id { get; set; }

    public virtual Dokumente Dokumente { get; set; }
}
}
