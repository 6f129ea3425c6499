/*
 * Describes a medium by German and English name and places it in a CampusPropertyGroup.
 * ProductDataSheet.MediaGroups picks up a medium only when its group has a parent with
 * IsChemikalienBestaendigkeitsGruppe set.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Campus
{
    public class CampusMedium : ObjBase
    {
        private string _medium;
        private string _mediumEn;
        private CampusPropertyGroup _propertyGroup;
       
        public string Medium
        {
            get
            {
                return _medium;
            }
            set
            {
                _medium = value;
            }
        }
        public string MediumEn
        {
            get
            {
                return _mediumEn;
            }
            set
            {
                _mediumEn = value;
            }
        }
        /// <summary>
        /// A medium without a group, or whose group has no parent, never appears in
        /// ProductDataSheet.MediaGroups.
        /// </summary>
        public CampusPropertyGroup PropertyGroup
        {
            get
            {
                return _propertyGroup;
            }
            set
            {
                _propertyGroup = value;
            }
        }





    }
}
