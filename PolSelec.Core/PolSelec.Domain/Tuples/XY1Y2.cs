namespace PolSelec.Domain.Tuples
{
    /// <summary>
    /// Messwert einer Messreihe: X (z. B. Verarbeitungszyklus), Y1 (von) und Y2 (bis, optional)
    /// </summary>
    public class XY1Y2<T>
    {
        /// <summary>
        /// Only Y1 uses T; X stays double and Y2 stays double?.
        /// </summary>
        public double X { get; set; }
        public T Y1 { get; set; }
        public double? Y2 { get; set; }
    }
}
