/*
 * Holds one dependency entry as three plain strings on top of ObjBase: an XWert and a Y span given
 * by YWertVon and YWertBis.
 */
using Telvibex.Datamodel.Common;

namespace Telvibex.Datamodel.Plastics
{
    public class AbhaengigkeitsWerte : ObjBase
    {
        private string _xWert;
        public string XWert 
        {   set
            {
                _xWert = value;
                
            }
            get => _xWert; 
        }

        /// <summary>
        /// Nothing parses these strings or checks their order against each other, and any of the
        /// three may stay null.
        /// </summary>
        private string _yWertBis;
        public string YWertBis 
        {   set
            {
                _yWertBis = value;
                
            }
            get => _yWertBis; 
        }

        private string _yWertVon;
        public string YWertVon 
        {   set
            {
                _yWertVon = value;
                
            }
            get => _yWertVon; 
        }
    }
}
