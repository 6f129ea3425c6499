/*
 * Holds one Normen entry with Kurzbezeichnung and Beschreibung texts, their En counterparts and
 * TypeOfNorm and CreationContext codes. FormStoffe, VerarbeitungsEigenschafts, PolSelecFormStoffe
 * and Stoffeigenschaften each point to a Normen, and each has a collection here.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Normen
{
    /// <summary>
    /// All four collections start empty, so callers can add without a null check; setters can still
    /// replace them.
    /// </summary>
    public Normen()
    {
        this.FormStoffe = new HashSet<FormStoffe>();
        this.VerarbeitungsEigenschafts = new HashSet<VerarbeitungsEigenschafts>();
        this.PolSelecFormStoffe = new HashSet<PolSelecFormStoffe>();
        this.Stoffeigenschaften = new HashSet<Stoffeigenschaften>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public int CreationContext { get; set; }
    public string Kurzbezeichnung { get; set; }
    public int TypeOfNorm { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public string BeschreibungEn { get; set; }
    public string KurzbezeichnungEn { get; set; }

    public virtual ICollection<FormStoffe> FormStoffe { get; set; }
    public virtual ICollection<VerarbeitungsEigenschafts> VerarbeitungsEigenschafts { get; set; }
    public virtual ICollection<PolSelecFormStoffe> PolSelecFormStoffe { get; set; }
    public virtual ICollection<Stoffeigenschaften> Stoffeigenschaften { get; set; }
}
}
