using System;
using Telvibex.Datamodel.Plastics;

namespace PolSelec.Example
{
    /// <summary>
    /// Ruft einige Jobs der Bibliotheken auf und gibt ihre Ergebnisse aus.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var formStoff = FormStoff.CreateByKomplettesKurzzeichen("PA66-(GF20+MD10) FR(40)");
            Console.WriteLine("Kurzzeichen: " + formStoff.GetKurzzeichenKomplett("de"));
        }
    }
}
