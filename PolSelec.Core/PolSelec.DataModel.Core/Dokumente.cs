/*
 * Holds one Dokumente record with Description texts, eight separate byte array slots, a
 * RawDataLength count and two type codes. KlimaImageAssignments instances each point to one
 * Dokumente, and the collection here holds them.
 */
namespace PolSelec.DataModel.Core{
using System;
using System.Collections.Generic;

public partial class Dokumente
{
    public Dokumente()
    {
        this.KlimaImageAssignments = new HashSet<KlimaImageAssignments>();
    }

    public long Id { get; set; }
    public string Description { get; set; }
    public string DescriptionEn { get; set; }
    /// <summary>
    /// Each array is independent and null until set; nothing in this class splits or joins data
    /// across them.
    /// </summary>
    public byte[] RawData1 { get; set; }
    public byte[] RawData2 { get; set; }
    public byte[] RawData3 { get; set; }
    public byte[] RawData4 { get; set; }
    public byte[] RawData5 { get; set; }
    public byte[] RawData6 { get; set; }
    public byte[] RawData7 { get; set; }
    public byte[] RawData8 { get; set; }
    /// <summary>
    /// Nothing here computes this from the arrays, so a caller has to keep the two consistent.
    /// </summary>
    public long RawDataLength { get; set; }
    public int TypeOfDocument { get; set; }
    public int TypeOfDocumentData { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }

    public virtual ICollection<KlimaImageAssignments> KlimaImageAssignments { get; set; }
}
}
