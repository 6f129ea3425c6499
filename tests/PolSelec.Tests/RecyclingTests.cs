/*
 * Tests Recycling.CalculateValuesByRegeneratAnteil, which mixes measured values of repeated
 * processing cycles by a regrind percentage. With the Linear rule the result is a weighted sum.
 * With the Logarithmisch rule it is a weighted product of powers. Y1 and Y2 are mixed each on its
 * own.
 */
using System.Collections.Generic;
using System.Linq;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelec.Domain.Tuples;
using Xunit;

namespace PolSelec.Tests
{
    public class RecyclingTests
    {
        /// <summary>
        /// Pairs Y1 and Y2 by index, so y2 needs at least as many entries as y1.
        /// </summary>
        private static List<Y1Y2> Reihe(double[] y1, double?[] y2) =>
            y1.Select((m, i) => new Y1Y2 { Y1 = m, Y2 = y2[i] }).ToList();

        [Theory]
        // 0 %: every cycle is fresh material processed once
        [InlineData(EnumDefinitions.ETypeOfAdditionsRegel.Linear, 0, new[] { 100d, 90, 80 }, new[] { 100d, 100, 100 })]
        // 30 %, cycle 2: 0.7·100 + 0.3·90 = 97; cycle 3: 0.7·100 + 0.21·90 + 0.09·80 = 96.1
        [InlineData(EnumDefinitions.ETypeOfAdditionsRegel.Linear, 30, new[] { 100d, 90, 80 }, new[] { 100d, 97, 96.1 })]
        // 30 %, cycle 2: 100^0.7·50^0.3 = 100·0.5^0.3; cycle 3: 100^0.7·50^0.21·25^0.09 = 100·0.5^0.39
        [InlineData(EnumDefinitions.ETypeOfAdditionsRegel.Logarithmisch, 30, new[] { 100d, 50, 25 }, new[] { 100d, 81.2252396, 76.3129604 })]
        public void CalculateValuesByRegeneratAnteil_MixesTheCycles(EnumDefinitions.ETypeOfAdditionsRegel regel, int prozent,
            double[] messwerte, double[] erwartet)
        {
            // All Y2 values are null here, so only Y1 is checked.
            var werte = Recycling.CalculateValuesByRegeneratAnteil(Reihe(messwerte, new double?[messwerte.Length]), regel, prozent);

            Assert.Equal(erwartet.Length, werte.Count);
            for (var i = 0; i < erwartet.Length; i++)
                Assert.Equal(erwartet[i], werte[i].Y1, 6);
        }

        [Fact]
        public void CalculateValuesByRegeneratAnteil_Y2ByItself_AMissingY2CountsAsY1()
        {
            // For 30 % the cycle weights are 0.7, then 0.7 and 0.3, then 0.7, 0.21 (0.3·0.7) and
            // 0.09 (0.3²).
            var werte = Recycling.CalculateValuesByRegeneratAnteil(
                Reihe(new[] { 100d, 90, 80 }, new double?[] { 110, null, 90 }),
                EnumDefinitions.ETypeOfAdditionsRegel.Linear, 30);

            Assert.Equal(110, werte[0].Y2.Value, 6);
            Assert.Equal(104, werte[1].Y2.Value, 6); // 0.7·110 + 0.3·90 (Y1 for the missing Y2)
            Assert.Equal(104, werte[2].Y2.Value, 6); // 0.7·110 + 0.21·90 + 0.09·90
            Assert.Equal(96.1, werte[2].Y1, 6);
        }
    }
}
