/*
 * Defines a node of a group tree with German and English name, an optional parent and the
 * IsChemikalienBestaendigkeitsGruppe flag. CampusProperty and CampusMedium refer to a group, and
 * the key and display code in this namespace looks at most one parent up. GetUniqueKey builds a
 * text key from the names, and IsEqual compares only the group's own fields.
 */
using Telvibex.Datamodel.Common;
using System;
using System.Linq;

namespace Telvibex.Datamodel.Campus
{
    public class CampusPropertyGroup : ObjBase
    {

        private bool _isChemikalienBestaendigkeitsGruppe;
        private string _name;
        private string _nameEn;
        private CampusPropertyGroup _parentGroup;
     
        /// <summary>
        /// Gets or sets IsChemikalienBestaendigkeitsGruppe
        /// </summary>
        public bool IsChemikalienBestaendigkeitsGruppe
        {
            get
            {
                return _isChemikalienBestaendigkeitsGruppe;
            }
            set
            {
                _isChemikalienBestaendigkeitsGruppe = value;
            }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets Name EN
        /// </summary>
        public string NameEn
        {
            get
            {
                return _nameEn;
            }
            set
            {
                _nameEn = value;
            }
        }
        /// <summary>
        /// Gets or sets ParentGroup
        /// </summary>
        public CampusPropertyGroup ParentGroup
        {
            get
            {
                return _parentGroup;
            }
            set
            {
                _parentGroup = value;
            }
        }

        /// <summary>
        /// Generate a unique key from name and parent group name
        /// </summary>
        /// <returns></returns>
        public string GetUniqueKey()
        {
            // Group "Tensile" under parent "Mechanical" gives "_PGTensile_GPMechanical", and
            // without a parent "_PGTensile". Only one parent level and only German names enter the
            // key; a null name adds nothing.
            String propertyGroupKey = "_PG" + _name;
            if (ParentGroup != null)
                propertyGroupKey = propertyGroupKey + "_GP" + ParentGroup.Name;
            return propertyGroupKey;
        }
        /// <summary>
        /// Compares the flag and both names only, ignoring parent and Id, so groups with the same
        /// names under different parents are equal. A null argument throws.
        /// </summary>
        public bool IsEqual(CampusPropertyGroup propertyGroup)
        {
            return _isChemikalienBestaendigkeitsGruppe == propertyGroup.IsChemikalienBestaendigkeitsGruppe
                && this.Name == propertyGroup.Name
                && this.NameEn == propertyGroup.NameEn;
        }
    }




}
