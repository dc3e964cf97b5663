using System.Collections.Generic;

/// <summary>
/// Holds information about MySQL databases. Not <code>INFORMATION_SCHEMA</code>
/// </summary>
namespace QUANOTIA.project
{
    /// <summary>
    /// Main object for a <code>MySQL</code> database holding tables
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Default Collation
        /// </summary>
        public enum Collation
        {
            /* Latin1 (cp1252 West European) */
            latin1_bin,
            /// <summary>
            /// Members carry implicit consecutive values starting at latin1_bin as 0, so inserting
            /// a collation shifts the number of every later one.
            /// </summary>
            latin1_general_ci,
            latin1_general_cs,
            latin1_german1_ci,
            latin1_german2_ci,

            /* UTF8 */
            utf8_bin,
            utf8_general_ci,
            utf8_german2_ci,
            
            /* UTF16 */
            utf16_bin,
            utf16_general_ci,
            utf16_german2_ci,

            /* UTF32 */
            utf32_bin,
            utf32_general_ci,
            utf32_german2_ci
        }

        public Database()
        {
            // latin1_bin is already the enum's zero value; the assignment states the default
            // explicitly.
            CollationTyp = Collation.latin1_bin;
        }

        /// <summary>
        /// Name of the database
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Optional comment of the database
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Collation of the database
        /// </summary>
        public Collation CollationTyp { get; set; }
        /// <summary>
        /// List of tables, that belong to <code>this</code> / actual database
        /// </summary>
        public List<Table> Tables = new List<Table>();

        /// <summary>
        /// Returns a copy of the <code>Database</code> object
        /// </summary>
        /// <returns></returns>
        public Database CloneObject()
        {
            // MemberwiseClone is shallow, so the copy shares the same Tables list object, and
            // adding or removing a table in either database changes both.
            return (Database)MemberwiseClone();
        }
    }
}
