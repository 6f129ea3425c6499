/*
 * Wraps one CampusPropertyGroup with the language given at construction;
 * ProductDataSheet.PropertyGroups creates one per distinct group of its property values.
 */
namespace Telvibex.Datamodel.Campus
{
    public class PropertyGroupData
    {
        private readonly string _language;

        public PropertyGroupData(string language)
        {
            this._language = language;
        }

        /// <summary>
        /// Throws if PropertyGroup is unset, whereas Name then returns null.
        /// </summary>
        public long Id
        {
            get
            {
                return this.PropertyGroup.Id;
            }
        }

        /// <summary>
        /// Only the exact string "de" selects Name; other values, null included, select NameEn.
        /// </summary>
        public string Name
        {
            get
            { 
                    return _language == "de" ? this.PropertyGroup?.Name : this.PropertyGroup?.NameEn;
            }
        }

        public CampusPropertyGroup PropertyGroup { get; set; }
    }
}
