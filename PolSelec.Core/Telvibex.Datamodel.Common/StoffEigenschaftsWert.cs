/*
 * Text value or range, WertVon to WertBis, of one material property.
 */
namespace Telvibex.Datamodel.Common
{
    public class StoffEigenschaftsWert : ObjBase
    {
        public Stoffeigenschaft Eigenschaft { get; set; }

        public string WertVon { get; set; }

        public string WertBis { get; set; }
    }
}
