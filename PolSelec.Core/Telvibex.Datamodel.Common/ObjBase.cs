/*
 * Base of data objects carrying an Id, with parsing that accepts a decimal comma or a decimal
 * point.
 */
namespace Telvibex.Datamodel.Common
{
    using System.Globalization;

    public abstract class ObjBase
    {
        public long Id { get; set; }

        /// <summary>
        /// liest Dezimalkomma oder -punkt
        /// </summary>
        protected static double ConvertToDouble(string value)
        {
            // "1,5" becomes "1.5" and yields 1.5; "1.234,5" becomes "1.234.5" and throws
            // FormatException.
            return ConvertToDouble(value.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        protected static double ConvertToDouble(string value, CultureInfo cultureInfo)
        {
            return double.Parse(value, NumberStyles.Float, cultureInfo);
        }
    }
}
