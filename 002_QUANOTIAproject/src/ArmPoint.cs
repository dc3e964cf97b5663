namespace QUANOTIA.project
{
    /// <summary>
    /// Saves position points of an arm. See <see cref="Arm" />
    /// </summary>
    public class ArmPoint
    {
        /// <summary>
        /// Drawing position point
        /// </summary>
        public System.Drawing.Point DrawingPoint { get; set; }

        /// <summary>
        /// Title of the point
        /// </summary>
        public string Content { get; set; }
    }
}
