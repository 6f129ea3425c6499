/*
 * Pairs a CampusPropertyCondition with the text value measured under it, and compares single
 * values or whole lists of them. CampusPropertyValue keeps a list of these for its conditions.
 */
using Telvibex.Datamodel.Common;
using System.Collections.Generic;
using System.Linq;

namespace Telvibex.Datamodel.Campus
{
    public class CampusPropertyConditionValue : ObjBase
    {
        private CampusPropertyCondition _propertyCondition;
        private string _value;

        public CampusPropertyCondition PropertyCondition
        {
            get
            {
                return _propertyCondition;
            }
            set
            {
                _propertyCondition = value;
            }
        }


        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                
                _value = value;
            }
        }


        /// <summary>
        /// The lengths must match, then each entry of the first list must find an entry in the
        /// second with the same Value and an equal condition. Order does not matter, and empty
        /// lists compare equal.
        /// </summary>
        public static bool AreEqual(List<CampusPropertyConditionValue> collect1, List<CampusPropertyConditionValue> collect2)
        {
            bool result = collect1.Count == collect2.Count;
            if (result)
            {
                foreach (var prop1 in collect1)
                {
                    var prop2 = collect2.FirstOrDefault(m => prop1.IsEqual(m));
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
        /// Throws if the argument is null or if either side's PropertyCondition is null.
        /// </summary>
        public bool IsEqual(CampusPropertyConditionValue conditionValue)
        {
            return Value == conditionValue.Value
                && PropertyCondition.IsEqual(conditionValue.PropertyCondition);
        }
    }
}
