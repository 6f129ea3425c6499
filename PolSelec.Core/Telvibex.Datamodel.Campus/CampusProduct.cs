/*
 * Holds a product with its family, name, producer and German and English product texts.
 * ProductDataSheet chooses between ProductText and ProductTextEn by language. CampusImage,
 * CampusMediumResistance and CampusPropertyValue each refer back to a product.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Campus
{
    public class CampusProduct : ObjBase
    {
        private string _family;
        private string _name;
        private CampusProducer _producer;
        private string _productText;
        private string _productTextEn;

        public string Family
        {
            get
            {
                return _family;
            }
            set
            {
                _family = value;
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
        /// <summary>
        /// ProductDataSheet reads Producer.Name null-safely, so a product without a producer gives
        /// a null producer name there.
        /// </summary>
        public CampusProducer Producer
        {
            get
            {
                return _producer;
            }
            set
            {
                _producer = value;
            }
        }
        public string ProductText
        {
            get
            {
                return _productText;
            }
            set
            {
                _productText = value;
            }
        }
        public string ProductTextEn
        {
            get
            {
                return _productTextEn;
            }
            set
            {
                _productTextEn = value;
            }
        }

        /// <summary>
        /// The only member has the value 1, so the default value 0 has no name.
        /// </summary>
        public enum EProductState
        {
            NoLongerListet = 1
        }
    }
}
