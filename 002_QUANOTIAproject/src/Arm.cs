using System.Collections.Generic;
using System.Linq;

namespace QUANOTIA.project
{
    /// <summary>
    /// Saves position of a arrow from a point to another point
    /// </summary>
    public class Arm
    {
        /// <summary>
        /// Title of the arm.
        /// Can be empty
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Color of the arm
        /// </summary>
        public System.Drawing.Color ArmColor { get; set; }

        /// <summary>
        /// Point of drawing of the title, when title is set
        /// </summary>
        public System.Drawing.Point DrawingPoint { get; set; }

        /// <summary>
        /// Collection of points, that build up the arm
        /// </summary>
        public List<ArmPoint> ArmPoints = new List<ArmPoint>();
    }
}
