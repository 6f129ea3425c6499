/*
 * Pairs one Auswahlkriterien with one PolSelecFormStoffe under a TypeOfStabilisierung code; both
 * of those types keep an AuswahlFormstoffZuordnungen collection back to these rows.
 */
using System;

namespace PolSelec.DataModel.Core{
public class AuswahlFormstoffZuordnungen
{
    public long Id { get; set; }
    public int TypeOfStabilisierung { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Both ids are non-nullable long, so a new instance holds 0 in each until set.
    /// </summary>
    public long AuswahlKriterium_Id { get; set; }
    public long FormStoff_Id { get; set; }

    public virtual Auswahlkriterien Auswahlkriterien { get; set; }
    public virtual PolSelecFormStoffe PolSelecFormStoffe { get; set; }
}
}
