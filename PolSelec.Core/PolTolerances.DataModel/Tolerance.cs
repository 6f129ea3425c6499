/*
 * Describes one tolerance entry: its standard, dimension range, tolerance group, contexts and
 * numeric value. It also tests whether a measured dimension falls inside a range written as text.
 * The text is split into comparison operators and numbers. Two forms are supported: a two-sided
 * range such as "≥ 10 bis < 30" and a one-sided bound such as "≤ 6".
 */
using System;
using System.Text.RegularExpressions;

using Telvibex.Datamodel.Common;
using PolTolerances.Definitions;


namespace PolTolerances.DataModel
{
    public class Tolerance : ObjBase
    {
        public ETypeOfToleranzNorm Norm { get; set; }
        public MaszBereich MaszBereich { get; set; }
        public GroupOfTolerance GroupOfTolerance { get; set; }
        public ETypeOfToleranzKontext ToleranceContext { get; set; }
        public ETypeOfMaszKontext? MaszKontext { get; set; }
        public double Wert { get; set; }


        /// <summary>
        /// 1. Erkennt die Maßbedingung für Toleranzreihen. 2. Die Maßbedingung kann nicht analysiert werden, falls ein Alphazeichen darin enthalten ist.
        /// </summary>
        public Nullable<bool> IstDasMaßImBereich(string maßBereichAsText, Nullable<double> masz)
        {
            MatchCollection myMatches;

            try
            {
                // A missing measurement gives null, which is distinct from false (outside the
                // range).
                if (!masz.HasValue)
                    return (null);
                
                
                // Each match is one token: an operator, a number with dot or comma decimals, or
                // three dots. The last two alternatives repeat the first two and yield no further
                // tokens, and spaces produce no match.
                Regex regex = new Regex("([>≥<≤]{1,2})|([0-9]{1,}(?:[.,][0-9]{1,})?)|([.]{3})|([>≥<≤]{1,2})|([0-9]{1,}(?:[.,][0-9]{1,})?)");
                // Replacing " bis " with "..." makes the word form and the dotted form produce the
                // same tokens. A null text throws here and ends as null in the catch.
                myMatches = regex.Matches(maßBereichAsText.Replace(" bis ", "..."));

                // Five tokens are read as operator, lower bound, dots, operator and upper bound.
                // An operator pair other than the four handled falls through and returns false.
                if (myMatches.Count == 5)
                {
                    double range1=ConvertToDouble(myMatches[1].Value);
                    double range2 = ConvertToDouble(myMatches[4].Value); 

                    if (myMatches[0].Value == "≥" && myMatches[3].Value == "≤") return (masz >= range1 && masz <= range2);
                    if (myMatches[0].Value == ">" && myMatches[3].Value == "≤") return (masz > range1 && masz <= range2);
                    if (myMatches[0].Value == "≥" && myMatches[3].Value == "<") return (masz >= range1 && masz < range2);
                    if (myMatches[0].Value == ">" && myMatches[3].Value == "<") return (masz > range1 && masz < range2);
                }


                // Example: "< 5" gives the tokens "<" and "5", so a measurement of 4.5 returns
                // true and 5 returns false.
                if (myMatches.Count == 2)
                {
                    double range = ConvertToDouble(myMatches[1].Value);
                    if (myMatches[0].Value == "≤") return (masz <= range);
                    if (myMatches[0].Value == "<") return (masz < range);
                    if (myMatches[0].Value == "≥") return (masz >= range);
                    if (myMatches[0].Value == ">") return (masz > range);
                }


                // Any other token count, such as a bare number, returns false.
                return (false);
            }
            catch (Exception)
            {
                // Any exception, for example from the number conversions above, becomes null
                // instead of propagating.
                return (null);
            }
        }
    }
}
