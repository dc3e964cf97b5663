/*
 * Holds a mind map's descriptive text, file path, background color, drawing origin and its list of
 * arms.
 */
using System.Collections.Generic;
using System.IO;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace QUANOTIA.project
{
    public class MindMap
    {
        #region Member
        public string           Name { get; set; }
        public string           Description { get; set; }
        public string           Path { get; set; }
        public string           Title { get; set; }
        public List<Arm>        Arms = new List<Arm>();
        public System.Drawing.Color BackColor { get; set; }
        public Point            DrawPoint { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same Arms list with the
        /// original.
        /// </summary>
        public MindMap CloneObject()
        {
            return (MindMap)this.MemberwiseClone();
        }
        #endregion
    }
}
