/*
 * Holds one Auswahlkriterien entry: Beschreibung and KurzBezeichnung texts with En counterparts,
 * Order, Sichtbar and a TypeOfForderung code. The type refers to itself both as a collection and
 * as a single reference, so entries can nest. EinsatzAnforderungen also keeps a collection of
 * Auswahlkriterien, so that link is a collection on both sides.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Auswahlkriterien
{
    /// <summary>
    /// Starts all three collections empty, so adding needs no null check; the setters can still
    /// replace them.
    /// </summary>
    public Auswahlkriterien()
    {
        this.AuswahlFormstoffZuordnungen = new HashSet<AuswahlFormstoffZuordnungen>();
        this.Auswahlkriterien1 = new HashSet<Auswahlkriterien>();
        this.EinsatzAnforderungen = new HashSet<EinsatzAnforderungen>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    /// <summary>
    /// Nullable, so it has three states: true, false and null.
    /// </summary>
    public Nullable<bool> HandleChildsAsOr { get; set; }
    public string KurzBezeichnung { get; set; }
    public string KurzBezeichnungEn { get; set; }
    public int Order { get; set; }
    public bool Sichtbar { get; set; }
    public int TypeOfForderung { get; set; }
    public Nullable<long> VerweisZuStabKriterium { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public Nullable<long> Parent_Id { get; set; }

    public virtual ICollection<AuswahlFormstoffZuordnungen> AuswahlFormstoffZuordnungen { get; set; }
    public virtual ICollection<Auswahlkriterien> Auswahlkriterien1 { get; set; }
    public virtual Auswahlkriterien Auswahlkriterien2 { get; set; }
    public virtual ICollection<EinsatzAnforderungen> EinsatzAnforderungen { get; set; }
}
}
