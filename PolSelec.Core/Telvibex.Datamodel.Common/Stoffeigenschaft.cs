/*
 * Material property with a key, German and English names, and its unit.
 */
namespace Telvibex.Datamodel.Common
{
    public class Stoffeigenschaft : ObjBase
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string NameEn { get; set; }

        public Einheit Einheit { get; set; }
    }
}
