/*
 * Holds one PolSelecFormStoffe entry with texts, ZusatzStoffAngaben as a string and an optional
 * Normen. AuswahlFormstoffZuordnungen rows point back to it, and HandelsProdukte is held as a
 * collection on both sides.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class PolSelecFormStoffe
{
    /// <summary>
    /// Both collections start empty rather than null.
    /// </summary>
    public PolSelecFormStoffe()
    {
        this.AuswahlFormstoffZuordnungen = new HashSet<AuswahlFormstoffZuordnungen>();
        this.HandelsProdukte = new HashSet<HandelsProdukte>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    public string Bezeichnung { get; set; }
    public string BezeichnungZusatzInfo { get; set; }
    public string ZusatzStoffAngaben { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Nullable, so an entry may have no FormstoffNorm_Id value.
    /// </summary>
    public Nullable<long> FormstoffNorm_Id { get; set; }

    public virtual ICollection<AuswahlFormstoffZuordnungen> AuswahlFormstoffZuordnungen { get; set; }
    public virtual Normen Normen { get; set; }
    public virtual ICollection<HandelsProdukte> HandelsProdukte { get; set; }
}
}
