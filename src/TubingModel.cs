namespace Nodal.Model
{
    /// <summary>
    /// The tubing the well flows up.
    /// </summary>
    public class TubingModel
    {
        /// <summary>
        /// Inside diameter, inches
        /// </summary>
        public double ID { get; set; }

        /// <summary>
        /// Relative roughness e/D
        /// </summary>
        public double roughness { get; set; }
    }
}
