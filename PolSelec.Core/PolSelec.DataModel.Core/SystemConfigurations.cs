/*
 * Holds one Section/Key/Value string entry with bookkeeping fields; no other type shown refers to
 * it, and nothing here checks Section and Key for duplicates.
 */
using System;

namespace PolSelec.DataModel.Core{
public class SystemConfigurations
{
    public long Id { get; set; }
    public string Section { get; set; }
    public string Key { get; set; }
    public string Value { get; set; }
    public Nullable<System.DateTime> Created { get; set; }
    public int EntityState { get; set; }
    public string Kommentar { get; set; }
    public int State { get; set; }
    public Nullable<System.DateTime> Updated { get; set; }
}
}
