/*
 * Holds one Einheiten entry with Key, Kuerzel and a TypeOfEinheit code. VerarbeitungsEigenschafts
 * and Stoffeigenschaften each point to one Einheiten, and the two collections here hold those
 * rows.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Einheiten
{
    /// <summary>
    /// Both collections start empty rather than null.
    /// </summary>
    public Einheiten()
    {
        this.VerarbeitungsEigenschafts = new HashSet<VerarbeitungsEigenschafts>();
        this.Stoffeigenschaften = new HashSet<Stoffeigenschaften>();
    }

    public long Id { get; set; }
    public string Key { get; set; }
    public string Kuerzel { get; set; }
    public int TypeOfEinheit { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }

    public virtual ICollection<VerarbeitungsEigenschafts> VerarbeitungsEigenschafts { get; set; }
    public virtual ICollection<Stoffeigenschaften> Stoffeigenschaften { get; set; }
}
}
