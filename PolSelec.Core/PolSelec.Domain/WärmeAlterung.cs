using System;
using System.Collections.Generic;

namespace PolSelec.Domain
{
    /// <summary>
    /// Anwendungszeiten unterhalb der Dauerwärmebeständigkeit (Arrhenius-Näherung: je ΔT weniger verdoppelt sich
    /// die Lebensdauer)
    /// </summary>
    public class WärmeAlterung
    {
        /// <summary>
        /// Lebensdauer bei der Dauerwärmebeständigkeit (Temperaturindex): 20 000 h in Jahren
        /// </summary>
        public const double LebensdauerBeiDauerwärmebeständigkeitJahre = 20000d / (365d * 24d);

        /// <summary>
        /// With zero, the exponent becomes +Infinity below the limit and NaN at the limit, so the
        /// years come out as Infinity and NaN.
        /// </summary>
        private readonly int _tempErhoehungBeiLebensdauerHalbierung;

        /// <param name="tempErhoehungBeiLebensdauerHalbierung">ΔT in °C, um die eine höhere Temperatur die Lebensdauer halbiert</param>
        public WärmeAlterung(int tempErhoehungBeiLebensdauerHalbierung)
        {
            _tempErhoehungBeiLebensdauerHalbierung = tempErhoehungBeiLebensdauerHalbierung;
        }

        /// <summary>
        /// Niedrigste Anwendungstemperatur in °C
        /// </summary>
        public int AnwendungsTempGradCVon { get; set; }

        /// <summary>
        /// Für jede ganze Temperatur von AnwendungsTempGradCVon bis zur Dauerwärmebeständigkeit: die Anwendungszeit
        /// in Jahren, L0 · 2^((T_D − T)/ΔT)
        /// </summary>
        public List<Tuple<int, double>> AnwendungsZeitenJahre(int dauerwaermebestaendigkeitGradC)
        {
            var result = new List<Tuple<int, double>>();
            // Both ends are inclusive. If AnwendungsTempGradCVon is above the limit, the list is
            // empty.
            for (var t = AnwendungsTempGradCVon; t <= dauerwaermebestaendigkeitGradC; t++)
            {
                // Example: ΔT = 10, limit 120 °C and t = 100 °C give 2^2 = 4, so 4 · 2.283 ≈ 9.13
                // years. At the limit itself the factor is 1.
                var jahre = LebensdauerBeiDauerwärmebeständigkeitJahre *
                            Math.Pow(2, (dauerwaermebestaendigkeitGradC - t) / (double)_tempErhoehungBeiLebensdauerHalbierung);
                result.Add(Tuple.Create(t, jahre));
            }

            return result;
        }
    }
}
