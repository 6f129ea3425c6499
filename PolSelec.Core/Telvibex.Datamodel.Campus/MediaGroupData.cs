/*
 * Wraps one CampusPropertyGroup with the language given at construction;
 * ProductDataSheet.MediaGroups creates one per distinct medium group.
 */
namespace Telvibex.Datamodel.Campus
{
    public class MediaGroupData
    {
        private readonly string _language;

        public MediaGroupData(string language)
        {
            this._language = language;
        }

        public long Id
        {
            get
            {
                return this.PropertyGroup.Id;
            }
        }

        /// <summary>
        /// Only the exact string "de" selects Name. This returns null without a group, while Id
        /// throws.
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
