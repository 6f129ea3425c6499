namespace PolSelec.Domain.Tuples
{
    /// <summary>
    /// Wertepaar von (Y1) und bis (Y2, optional)
    /// </summary>
    public class Y1Y2
    {
        /// <summary>
        /// Recycling reads Y2 ?? Y1, so a null Y2 means a single value.
        /// </summary>
        public double Y1 { get; set; }
        public double? Y2 { get; set; }
    }
}
