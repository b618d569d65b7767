namespace Nodal.Model
{
    /// <summary>
    /// Reservoir, fluid and well data for the inflow and tubing curves.
    /// </summary>
    public class InputModel
    {
        /// <summary>
        /// Reservoir pressure, psia
        /// </summary>
        public double Pres { get; set; }

        /// <summary>
        /// Bubble-point pressure, psia
        /// </summary>
        public double Pb { get; set; }

        /// <summary>
        /// Productivity index, STB/d/psi
        /// </summary>
        public double PI { get; set; }

        /// <summary>
        /// Shape factor of the Vogel curve, 0 to 1
        /// </summary>
        public double v { get; set; }

        /// <summary>
        /// Wellhead pressure, psia
        /// </summary>
        public double Pwh { get; set; }

        /// <summary>
        /// Wellhead temperature, °F
        /// </summary>
        public double Twh { get; set; }

        /// <summary>
        /// Bottom-hole temperature, °F
        /// </summary>
        public double Twf { get; set; }

        /// <summary>
        /// Well depth, ft
        /// </summary>
        public double depth { get; set; }

        /// <summary>
        /// Gas specific gravity (air = 1)
        /// </summary>
        public double SGgas { get; set; }

        /// <summary>
        /// Gas-liquid ratio, scf/STB
        /// </summary>
        public double GLR { get; set; }

        /// <summary>
        /// Oil gravity, °API
        /// </summary>
        public double API { get; set; }

        /// <summary>
        /// Water cut, %
        /// </summary>
        public double WC { get; set; }

        /// <summary>
        /// Water specific gravity
        /// </summary>
        public double SGwtr { get; set; }

        /// <summary>
        /// Oil viscosity, cP
        /// </summary>
        public double viso { get; set; }

        /// <summary>
        /// Water viscosity, cP
        /// </summary>
        public double visw { get; set; }

        /// <summary>
        /// Liquid-gas interfacial tension, dyn/cm
        /// </summary>
        public double IFT { get; set; }
    }
}
