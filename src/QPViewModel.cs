using Nodal.Model;
using System.Collections.Generic;

namespace Nodal.ViewModel
{
    /// <summary>
    /// A table of rate and pressure points, in rate order.
    /// </summary>
    public class QPViewModel
    {
        /// <summary>
        /// The points of the table, empty at first
        /// </summary>
        public List<QPModel> QPData { get; set; } = new List<QPModel>();
    }
}
