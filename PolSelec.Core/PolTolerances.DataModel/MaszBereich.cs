/*
 * Holds the text designation of a dimension range, in addition to what ObjBase carries.
 */
using Telvibex.Datamodel.Common;


namespace PolTolerances.DataModel
{
    /// <summary>
    /// From WBA02-Masszbereich
    /// Old Name: Einteilung 
    /// </summary>
    public class MaszBereich : ObjBase
    {
        private string _designation;

        
        public string Designation
        {
            get { return _designation; }
            set { _designation = value; }
        }
    }
}
