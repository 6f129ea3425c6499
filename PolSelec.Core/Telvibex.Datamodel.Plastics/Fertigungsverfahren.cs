/*
 * Stores four text properties on top of ObjBase, a Bezeichnung and a Beschreibung, each with an En
 * counterpart; every setter only assigns its backing field, with no validation or notification.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Plastics
{
    public class Fertigungsverfahren : ObjBase
    {
        private string _beschreibung;
        public string Beschreibung 
        {   set
            {
                _beschreibung = value;
                
            }
            get => _beschreibung; 
        }

        /// <summary>
        /// The En texts are separate fields with no fallback to Beschreibung or Bezeichnung, so
        /// either side may be null while the other is set.
        /// </summary>
        private string _beschreibungEn;
        public string BeschreibungEn 
        {   set
            {
                _beschreibungEn = value;
                
            }
            get => _beschreibungEn; 
        }

        private string _bezeichnung;
        public string Bezeichnung 
        {   set
            {
                _bezeichnung = value;
                
            }
            get => _bezeichnung; 
        }

        private string _bezeichnungEn;
        public string BezeichnungEn 
        {   set
            {
                _bezeichnungEn = value;
                
            }
            get => _bezeichnungEn; 
        }
    }
}
