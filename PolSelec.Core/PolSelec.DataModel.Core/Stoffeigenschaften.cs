/*
 * Holds one Stoffeigenschaften entry with Key, Name and Beschreibung texts plus En counterparts,
 * TypeOfGroup and TypeOfValue codes, and an optional Einheiten and Normen. The PropertyChanges and
 * StoffEigenschaftswerte rows that reference it are held here.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Stoffeigenschaften
{
    public Stoffeigenschaften()
    {
        // Both collections start empty, so callers can add without a null check.
        this.PropertyChanges = new HashSet<PropertyChanges>();
        this.StoffEigenschaftswerte = new HashSet<StoffEigenschaftswerte>();
    }

    public long Id { get; set; }
    public string Beschreibung { get; set; }
    public string BeschreibungEn { get; set; }
    public string Key { get; set; }
    public string Name { get; set; }
    public string NameEn { get; set; }
    public int TypeOfGroup { get; set; }
    public int TypeOfValue { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    /// <summary>
    /// Both ids are nullable, so an entry may have neither.
    /// </summary>
    public Nullable<long> Einheit_Id { get; set; }
    public Nullable<long> Pruefnorm_Id { get; set; }

    public virtual Einheiten Einheiten { get; set; }
    public virtual Normen Normen { get; set; }
    public virtual ICollection<PropertyChanges> PropertyChanges { get; set; }
    public virtual ICollection<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; }
}
}
