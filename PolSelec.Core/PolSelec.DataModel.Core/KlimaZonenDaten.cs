/*
 * Holds one KlimaZonenDaten entry: KoeppenKlassifikationen text, names and descriptions with En
 * counterparts, a TypeOfKlima code and a double conversion factor; no other type shown refers to
 * it.
 */
using System;

namespace PolSelec.DataModel.Core{
public class KlimaZonenDaten
{
    public long Id { get; set; }
    public string KoeppenKlassifikationen { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    public string Bezeichnung { get; set; }
    public string BezeichnungEn { get; set; }
    public int TypeOfKlima { get; set; }
    public double UmrechnungsfaktorWasserSaettigungsKonzentration { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
}
}
