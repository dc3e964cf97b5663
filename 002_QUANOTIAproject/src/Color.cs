/// <summary>
/// <see cref="System.Drawing.Color" /> isn't serializable.<br />
/// So I made my own one.
/// </summary>
namespace QUANOTIA.project
{
    /// <summary>
    /// Named color with red, green and blue values
    /// </summary>
    public class Color
    {
        /// <summary>
        /// InternalName of the color
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Red value of the color
        /// </summary>
        public byte R { get; set; }
        /// <summary>
        /// Green value of the color
        /// </summary>
        public byte G { get; set; }
        /// <summary>
        /// Blue value of the color
        /// </summary>
        public byte B { get; set; }
    }
}
