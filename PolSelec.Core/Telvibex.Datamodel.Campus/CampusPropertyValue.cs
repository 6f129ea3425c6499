/*
 * Holds one measured value of a CampusProperty for a CampusProduct as raw text in Value, ValueDry
 * and ValueCond, with optional ETypeOfCampusValue tags and the condition values it was measured
 * under. The static helpers turn text into numbers. Both overloads of
 * ParseTrockenUndKonditioniertValues split text such as "8 / 12" or ">160" into a first and a
 * second number, and both convert each token through GetDoubleValue. Nothing here stores parse
 * results back into the fields; callers pass the text in and use the out values.
 */
using Telvibex.Datamodel.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;


namespace Telvibex.Datamodel.Campus
{
    public class CampusPropertyValue : ObjBase
    {
        private CampusProduct _product;
        private CampusProperty _property;
        /// <summary>
        /// Starts as an empty list, so conditions can be added to a new value at once; the setter
        /// replaces it with whatever list is given.
        /// </summary>
        private List<CampusPropertyConditionValue> _propertyConditionValues = new List<CampusPropertyConditionValue>();
        private ETypeOfCampusValue? _typeOfCampusValueCond;
        private ETypeOfCampusValue? _typeOfCampusValueDry;
        private string _value;
        private string _valueCond;
        private string _valueDry;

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
        public CampusProperty Property
        {
            get
            {
                return _property;
            }
            set
            {
                _property = value;
            }
        }

        public virtual List<CampusPropertyConditionValue> PropertyConditionValues
        {
            get
            {
                return _propertyConditionValues;
            }
            set
            {
                _propertyConditionValues = value; 
            }
        }

        /* Wird im Zusammenhang DryCond verwendet. Ist DryCond 
         * ein Wert der auf ETypeOfCampusValue gemappt werden kann, 
         * wird dieser darin gespeichert.
         */
        public ETypeOfCampusValue? TypeOfCampusValueCond
        {
            get
            {
                return _typeOfCampusValueCond;
            }
            set
            { 
                _typeOfCampusValueCond = value;
            }
        }
        /* Wird im Zusammenhang DryCond verwendet. Ist Dry
         * ein Wert der auf ETypeOfCampusValue gemappt werden kann, 
         * wird dieser darin gespeichert.
         */
        public ETypeOfCampusValue? TypeOfCampusValueDry
        {
            get
            {
                return _typeOfCampusValueDry;
            }
            set
            { 
                _typeOfCampusValueDry = value;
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
       
        public string ValueCond
        {
            get
            {
                return _valueCond;
            }
            set
            { 
                _valueCond = value;
            }
        }

        public string ValueDry
        {
            get
            {
                return _valueDry;
            }
            set
            { 
                _valueDry = value;
            }
        }

        /// <summary>
        /// Outputs start null and stay null unless the regex yields exactly one or exactly three
        /// matches. One match "160" sets trocken and trockenObererGrenzwert to 160, while "&gt;160"
        /// sets trocken to 160 and leaves the upper bound null. Three matches from "8 / 12" give
        /// trocken 8 and konditioniert 12, with the same "&gt;" rule for each. A null value throws,
        /// since nothing is caught here.
        /// </summary>
        public static void ParseTrockenUndKonditioniertValues(
           string value, 
           out double? trocken,
           out double? trockenObererGrenzwert,
           out double? konditioniert,
           out double? konditioniertObererGrenzwert)
        {
            trocken = trockenObererGrenzwert = konditioniert = konditioniertObererGrenzwert = null;

            //
            // z.B:"8 / 12" oder 160  eventuell mit >160
            Regex rx1 = new Regex(@"([>]{0,1}[0-9.E]{1,}|[NPHC+\-*])|(\ \/\ )|([>]{0,1}[0-9.E]{1,}|[NPHC+\-*])");

            MatchCollection matches = rx1.Matches(value);

            if (matches.Count == 1)
            {
                var match = matches[0];
                string sValue = match.Groups[0].Value;

                bool isValueTooBig = sValue.StartsWith(">");
                if (isValueTooBig)
                {
                    sValue = sValue.TrimStart('>');
                }

                // A token that is not a number, such as "N", leaves trocken null and its upper
                // bound null too.
                CampusPropertyValue.GetDoubleValue(sValue, out trocken);
                trockenObererGrenzwert = isValueTooBig ? null : trocken;
            }
            else if (matches.Count == 3)
            {
                //
                // z.B 8 / 12
                var match = matches[0];
                string sValue = match.Groups[0].Value;

                bool isValueTooBig = sValue.StartsWith(">");
                if (isValueTooBig)
                {
                    sValue = sValue.TrimStart('>');
                }

                CampusPropertyValue.GetDoubleValue(sValue, out trocken);
                trockenObererGrenzwert = isValueTooBig ? null : trocken;

                // In the expected form matches[1] is the " / " separator; three tokens without
                // one, such as "8 12 5", still take the first and third.
                match = matches[2];
                sValue = match.Groups[0].Value;

                isValueTooBig = sValue.StartsWith(">");
                if (isValueTooBig)
                {
                    sValue = sValue.TrimStart('>');
                }

                CampusPropertyValue.GetDoubleValue(sValue, out konditioniert);
                konditioniertObererGrenzwert = isValueTooBig ? null : konditioniert;
            }
        }

        /// <summary>
        /// Outputs start null. One or two matches give only trocken from the first; three or more
        /// give trocken from the first and konditioniert from the third. "&gt;" is stripped without
        /// recording an upper bound, so "&gt;160" yields 160. Here a comma belongs to the token and
        /// is read as a decimal separator: "8,5 / 12" gives 8.5 and 12. Any exception, for example
        /// from a null value, is swallowed and leaves both null.
        /// </summary>
        public static void ParseTrockenUndKonditioniertValues(string value, out double? trocken, out double? konditioniert)
        {
            trocken = konditioniert = null;
            try
            {
                //
                // z.B:"8 / 12" oder 160  eventuell mit >160
                Regex rx1 = new Regex(@"(>[0-9,*.\-EN]{1,})|([0-9,*.\-EN]{1,})|(\ \/\ )|([0-9,*.\-EN]{1,})|(>[0-9,*.\-EN]{1,})");
                MatchCollection matches = rx1.Matches(value);

                // set default (problem if value is on every position 0, 2 or 4)
                Match matchTrocken = null;
                Match matchKonditioniert = null;
                // "8/12" without spaces is two matches and gives only trocken 8.
                if(matches.Count == 1 || matches.Count == 2)
                {
                    //
                    // only one value
                    matchTrocken = matches[0];
                } else if(matches.Count >= 3)
                {
                    //
                    // wir haben 2 Werte
                    matchTrocken = matches[0];
                    matchKonditioniert = matches[2];
                }

                //
                // parse values
                double? dblValueTrocken = null;
                double? dblValueKonditioniert = null;

                if (matchTrocken != null)
                    CampusPropertyValue.GetDoubleValue(matchTrocken.Groups[0].Value.TrimStart('>'), out dblValueTrocken);
                if (matchKonditioniert != null)
                    CampusPropertyValue.GetDoubleValue(matchKonditioniert.Groups[0].Value.TrimStart('>'), out dblValueKonditioniert);

                //
                // set value
                if (dblValueTrocken.HasValue && dblValueKonditioniert.HasValue)
                {
                    konditioniert = dblValueKonditioniert.Value;
                    trocken = dblValueTrocken.Value;
                }
                else
                {
                    if (dblValueTrocken.HasValue)
                        trocken = dblValueTrocken.Value;
                    if (dblValueKonditioniert.HasValue)
                        konditioniert = dblValueKonditioniert.Value;
                }

            }
            catch (Exception) {/* do nothing */}
        }

        /// <summary>
        /// Commas become dots first, so "1,5" reads as 1.5 and "1,000" as 1.0. The fixed en-GB
        /// culture makes "." the decimal separator whatever the machine culture. The decimal parse
        /// allows only digits with an exponent, so "12" gives 12 and "1E3" gives 1000. Text with a
        /// decimal point or sign, such as "8.5" or "-3", fails there and is read by the double
        /// parse with NumberStyles.Any. Returns false with value null when both parses fail,
        /// including for null text.
        /// </summary>
        public static bool GetDoubleValue(string valueAsText, out double? value)
        {
            value = null;
            valueAsText = valueAsText?.Replace(',', '.'); // Dezimalkomma, kein Tausendertrennzeichen
            IFormatProvider formatProvider = new CultureInfo("en-GB");
            bool success = decimal.TryParse(valueAsText, NumberStyles.AllowExponent, formatProvider, out decimal valueAsDecimal);

            if (success)
            {
                value = Convert.ToDouble(valueAsDecimal);
            }
            else
            {
                Double valueAsDouble;
                success = Double.TryParse(valueAsText, NumberStyles.Any, formatProvider, out valueAsDouble);
                if (success)
                {
                    value = valueAsDouble;
                }
            }
            return success;
        }
        /// <summary>
        /// No member is 0; the fields that use this enum are nullable and start as null.
        /// </summary>
        public enum ETypeOfCampusValue
        {
            NormalValue = 10, // Normaler Wert
            FehltOderNichtVerwendet = 20, // z.B. horizontale Bruchdehnung fehlt
            NichtAnwendbarOderNichtRelevant = 30, // z.B. manche Dynamischen Eigenschaften sind bei bestimmten Werkstoffen nicht relevant
            GrößerAls = 40, // Richtung > z.B. MFR 1,1 (230°C/5kp) >100
            BrennbarkeitsKlasse = 50,
            FolienEigenschaft = 60,
            Extrusionsart = 65,
            SchlagzähigkeitsAngabe = 70,
            NichtGebrochen = 100,
            TeilweiseGebrochen = 110,
            Scharnierbruch = 120,
            VollständigGebrochen = 130,
            VerbrennungsGeschwindigkeit = 140,
            Sonstiges = 300
        }
    }
}
