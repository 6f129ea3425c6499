/*
 * Defines a measurable property with German and English name, unit and test standard, a value
 * type, and the CampusPropertyGroup it belongs to. Display helpers build "name [unit]" labels and
 * group paths of at most two levels, the group and its parent, in the chosen language.
 * GetUniqueKey and IsEqual identify a property by name, unit, standard and group, so separately
 * loaded instances can be matched. Apart from GetUniqueKey, the helpers that read PropertyGroup
 * need it to be set.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Campus
{
    public class CampusProperty : ObjBase
    {
        private string _name;
        private string _nameEn;
        private CampusPropertyGroup _propertyGroup;
        private string _standardTest;
        private string _standardTestEn;
        private ETypeOfProperty _typeOfProperty;
        private string _unit;
        private string _unitEn;
     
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
        /// A null Unit leaves empty brackets: Name "Density" with no unit gives "Density []".
        /// </summary>
        public string NameAndUnit
        {
            get
            {
                return Name + " [" + Unit + "]";
            }
        }
        /// <summary>
        /// Uses the same format from the English fields and does not fall back to the German ones
        /// when they are null.
        /// </summary>
        public string NameAndUnitEn
        {
            get
            {
                return NameEn + " [" + this.UnitEn + "]";
            }
        }
        /// <summary>
        /// Gets or sets Name in english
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
        public string StandardTest
        {
            get
            {
                return _standardTest;
            }
            set
            {
                _standardTest = value;
            }
        }
        public string StandardTestEn
        {
            get
            {
                return _standardTestEn;
            }
            set
            {
                _standardTestEn = value;
            }
        }

        public ETypeOfProperty TypeOfProperty
        {
            get
            {
                return _typeOfProperty;
            }
            set
            {
                _typeOfProperty = value;
            }
        }
        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }
        public string UnitEn
        {
            get
            {
                return _unitEn;
            }
            set
            {
                _unitEn = value;
            }
        }

        /// <summary>
        /// Only the exact string "de" selects the German name; "DE", "de-DE", null or any other
        /// value returns NameEn.
        /// </summary>
        public string GetName(string language)
        {
            return language == "de" ? Name : NameEn;
        }
        /// <summary>
        /// Always uses the German names. With parent "Mechanical" and group "Tensile" it returns
        /// "Mechanical / Tensile". With no parent, or a parent whose Name is null or empty, it
        /// returns the group name alone, or an empty string if that is null.
        /// </summary>
        public string GetPropertyGroupInfo()
        {
            string infoString = string.Empty;

            //
            // parent?
            if (this.PropertyGroup.ParentGroup != null)
            {
                infoString = this.PropertyGroup.ParentGroup.Name ?? "";
            }

            //
            // separator?
            if (infoString != string.Empty)
            {
                infoString += " / ";
                infoString += this.PropertyGroup.Name;
            }
            else
            {
                infoString = this.PropertyGroup.Name ?? "";
            }

            return infoString;
        }
        /// <summary>
        /// Names are not null-coalesced here. For "en" with parent "Mechanical" and group "Tensile"
        /// the result is "Mechanical / Tensile", and a group with a null name and no parent returns
        /// null.
        /// </summary>
        public string GetPropertyPath(string language)
        {
            var path = language == "de" ? this.PropertyGroup.Name : this.PropertyGroup.NameEn;

            //
            // parent?
            if (this.PropertyGroup.ParentGroup != null)
            {
                var parentName = language == "de" ? this.PropertyGroup.ParentGroup.Name : this.PropertyGroup.ParentGroup.NameEn;
                path = parentName + " / " + path;
            }

           
            return path;
        }

        /// <summary>
        /// Generate a unique key from at least name und unit
        /// </summary>
        /// <returns></returns>
        public string GetUniqueKey()
        {
            // With name "Density", unit "g/cm3", standard "ISO 1183" and a group "Physical"
            // without a parent, the key is "PDensity_Pg/cm3_PISO 1183__PGPhysical_". Null parts
            // become empty text, and a missing group leaves only the separators. English texts and
            // TypeOfProperty do not enter the key.
            return  "P" + _name + "_P" + _unit + "_P" + _standardTest + "_" +
                _propertyGroup?.GetUniqueKey() + "_" + _propertyGroup?.ParentGroup?.GetUniqueKey();
        }
        /// <summary>
        /// Compare with another property
        /// </summary>
        /// <returns></returns>
        public bool IsEqual(CampusProperty campusProperty)
        {
            // Compares the German and English name, the standard and the unit, then the groups via
            // CampusPropertyGroup.IsEqual, which ignores the parent. StandardTestEn, UnitEn and
            // TypeOfProperty are not compared. Throws if the argument or either PropertyGroup is
            // null.
            return NameEn == campusProperty.NameEn
                 && Name == campusProperty.Name
                 && StandardTest == campusProperty.StandardTest
                 && Unit == campusProperty.Unit
                 && PropertyGroup.IsEqual(campusProperty.PropertyGroup);
        }

        /// <summary>
        /// String is 0, so a new property counts as a String property until the type is set.
        /// </summary>
        public enum ETypeOfProperty
        {
            String = 0,
            Decimal = 10
        }
    }
}
