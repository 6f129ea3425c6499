/*
 * Holds one PropertyChanges entry: DetailsAsRtf strings, TypeOfAbhaengigkeit, TypeOfXWert and
 * TypeOfYWert codes, and optional ZusatzInfo. It links to FormStoffe, Ferigungsverfahrens,
 * VerarbeitungsEigenschafts and Stoffeigenschaften, each of which keeps a PropertyChanges
 * collection. Its own collection holds AbhaengigkeitsWertes rows.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class PropertyChanges
{
    public PropertyChanges()
    {
        this.AbhaengigkeitsWertes = new HashSet<AbhaengigkeitsWertes>();
    }

    public long Id { get; set; }
    public string DetailsAsRtf { get; set; }
    public string DetailsAsRtf_En { get; set; }
    public int TypeOfAbhaengigkeit { get; set; }
    public int TypeOfXWert { get; set; }
    public int TypeOfYWert { get; set; }
    /// <summary>
    /// TypeOfZusatzInfo is nullable while TypeOfZusatzInfoValue is not, so the second is 0 even
    /// when the first is null.
    /// </summary>
    public Nullable<int> TypeOfZusatzInfo { get; set; }
    public int TypeOfZusatzInfoValue { get; set; }
    public string ZusatzInfo { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
    public Nullable<long> FertigungsVerfahren_Id { get; set; }
    /// <summary>
    /// Only FormStoff_Id is non-nullable; the other three ids may be null.
    /// </summary>
    public long FormStoff_Id { get; set; }
    public Nullable<long> Stoffeigenschaft_Id { get; set; }
    public Nullable<long> VerarbeitungsEigenschaft_Id { get; set; }

    public virtual ICollection<AbhaengigkeitsWertes> AbhaengigkeitsWertes { get; set; }
    public virtual Ferigungsverfahrens Ferigungsverfahrens { get; set; }
    public virtual FormStoffe FormStoffe { get; set; }
    public virtual VerarbeitungsEigenschafts VerarbeitungsEigenschafts { get; set; }
    public virtual Stoffeigenschaften Stoffeigenschaften { get; set; }
}
}
