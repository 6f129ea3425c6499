/*
 * Links one CampusMedium to one CampusProduct and records the product's resistance to that medium
 * as an ETypeOfResistance value. ProductDataSheet filters and groups these records by the medium's
 * property group.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Campus
{
    public class CampusMediumResistance:ObjBase
    {
        private CampusMedium _medium;
        private CampusProduct _product;
        private ETypeOfResistance _typeOfResistance;


        public CampusMedium Medium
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
        public CampusProduct Product
        {
            get
            {
                return _product;
            }
            set
            {
                _product = value;
            }
        }
        public ETypeOfResistance TypeOfResistance
        {
            get
            {
                return _typeOfResistance;
            }
            set
            {
                _typeOfResistance = value;
            }
        }

        /// <summary>
        /// Neither member is 0, so a new record's TypeOfResistance is the unnamed value 0 until it
        /// is set.
        /// </summary>
        public enum ETypeOfResistance
        {  
            BestaendigUnterBestimmtenBedingungen= 10,
            NichtEmpfohlenBzwNurKurzzeitigUnterBestimmtenBedingungen = 20
        }
    }
}
