namespace PolTolerances.DataModel
{
    using Telvibex.Datamodel.Common;


    /// <summary>
    /// Previously named ToleranceGroup
    /// Is from WBA02-ToleranceGroup
    /// ToleranceGroup is ok too, but GroupOfTolerance
    /// is closer to the original term "Toleranzgruppe"
    /// </summary>
    public class GroupOfTolerance : ObjBase
    {
        private string _designation;


        /// <summary>
        /// Plain pass-through with no checks, so null, empty or duplicate designations are stored
        /// exactly as given.
        /// </summary>
        public string Designation
        {
            get { return _designation; }
            set { _designation = value; }
        }
    }
}
