/*
 * Describes a test condition by German and English name, unit and norm, and compares conditions
 * field by field. AreEqual treats two lists as equal when they have the same length and every
 * condition in the first finds one with the same Name in the second that matches on all four
 * fields, regardless of order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Telvibex.Datamodel.Campus
{
    public class CampusPropertyCondition:Common.ObjBase
    {

        private string _name;
        private string _nameEn;
        private string _unit;
        private string _norm;

        public string Norm
        {
            get
            {
                return _norm;
            }
            set
            { 
                _norm = value;
            }
        }

       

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

       

        public string  Unit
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

        /// <summary>
        /// Empty lists compare equal. Example: [A, B] against [B, A] is true, and [A] against [A2],
        /// where A2 differs from A only in Unit, is false. SingleOrDefault throws
        /// InvalidOperationException when the second list holds two conditions with the same Name.
        /// A null list or null element also throws.
        /// </summary>
        public static bool AreEqual(List<CampusPropertyCondition> propConditions1, List<CampusPropertyCondition> propConditions2)
        {
            bool result = propConditions1.Count == propConditions2.Count;
            
            if (result)
            {
                foreach (var prop1 in propConditions1)
                {
                    var prop2 = propConditions2.SingleOrDefault(m => m.Name == prop1.Name);
                    if (prop2 is null)
                    {
                        return false;
                    }

                    result = result && prop1.IsEqual(prop2);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses ordinal string equality on all four fields, with null equal to null; a null
        /// argument throws.
        /// </summary>
        public bool IsEqual(CampusPropertyCondition campusPropertyCondition)
        {
            return Name == campusPropertyCondition.Name
                && NameEn == campusPropertyCondition.NameEn
                && Norm == campusPropertyCondition.Norm
                && Unit == campusPropertyCondition.Unit;
        }

    }
}
