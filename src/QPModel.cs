namespace Nodal.Model
{
    /// <summary>
    /// One point of a curve: a rate and the pressure at it.
    /// </summary>
    public class QPModel
    {
        /// <summary>
        /// Liquid rate, STB/d
        /// </summary>
        public double Q { get; set; }

        /// <summary>
        /// Pressure, psia
        /// </summary>
        public double P { get; set; }
    }
}
