/*
 * Holds one EinsatzAnforderungen entry with Bezeichnung and Beschreibung texts plus En
 * counterparts and the TypeOfKnoten and TypeOfSubItemsKombination codes. It refers to itself both
 * as a collection and as a single reference, so entries can nest. It also shares a collection on
 * both sides with Auswahlkriterien.
 */
using System;
using System.Collections.Generic;

namespace PolSelec.DataModel.Core{
public partial class EinsatzAnforderungen
{
    public EinsatzAnforderungen()
    {
        // Both collections start empty, so callers can add without a null check.
        this.EinsatzAnforderungen1 = new HashSet<EinsatzAnforderungen>();
        this.Auswahlkriterien = new HashSet<Auswahlkriterien>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    public string Bezeichnung { get; set; }
    public string BezeichnungEn { get; set; }
    public int TypeOfKnoten { get; set; }
    public int TypeOfSubItemsKombination { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Nullable, so an entry may carry no Parent_Id value.
    /// </summary>
    public Nullable<long> Parent_Id { get; set; }

    public virtual ICollection<EinsatzAnforderungen> EinsatzAnforderungen1 { get; set; }
    public virtual EinsatzAnforderungen EinsatzAnforderungen2 { get; set; }
    public virtual ICollection<Auswahlkriterien> Auswahlkriterien { get; set; }
}
}
