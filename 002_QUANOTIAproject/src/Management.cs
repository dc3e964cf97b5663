using System.Collections.Generic;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace QUANOTIA.project
{
    /// <summary>
    /// Holds the management data of a project; Target and Content are stored in the .quanotia file.
    /// </summary>
    public class Management
    {
        #region Member
        public string           Target { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until it is set.
        /// </summary>
        public TargetGroup      Group { get; set; }
        public string           Content { get; set; }
        /// <summary>
        /// The lists start empty, never null, so they can be enumerated directly.
        /// </summary>
        public List<Color>      Colors = new List<Color>();
        public List<EMail>      EMails = new List<EMail>();
        public List<Database>   Databases = new List<Database>();
        #endregion
    }
}
