namespace PolSelec.Domain.Tuples
{
    /// <summary>
    /// Punkt einer Kurve (z. B. Anwendungstemperatur und Anwendungszeit)
    /// </summary>
    public class XY
    {
        /// <summary>
        /// No unit or range is enforced; callers decide what X and Y mean.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
    }
}
