/*
 * Stores one application property by name with its value as text.
 */
namespace Telvibex.Datamodel.Common
{
    public class AnwendungsEigenschaftsWert : ObjBase
    {
        public string Eigenschaft { get; set; }

        public string WertVon { get; set; }
    }
}
