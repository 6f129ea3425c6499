/*
 * Unit record: the Id from ObjBase plus the Kuerzel string.
 */
namespace Telvibex.Datamodel.Common
{
    public class Einheit : ObjBase
    {
        public string Kuerzel { get; set; }
    }
}
