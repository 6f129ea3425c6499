/*
 * Holds a producer's name; CampusProduct refers to it and ProductDataSheet.ProducerName reads the
 * name through that link.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Campus
{
    public class CampusProducer : ObjBase
    {
        private string _name;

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
    }
}
