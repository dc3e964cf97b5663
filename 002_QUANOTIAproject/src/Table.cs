using System.Collections.Generic;

namespace QUANOTIA.project
{
    /// <summary>
    /// Table of a <code>MySQL</code> database holding columns
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Name of the table
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Optional comment of the table
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// List of columns, that belong to <code>this</code> table
        /// </summary>
        public List<Column> Columns = new List<Column>();

        /// <summary>
        /// Returns a copy of the <code>Table</code> object
        /// </summary>
        /// <returns></returns>
        public Table CloneObject()
        {
            // MemberwiseClone is shallow, so the copy shares the same Columns list object.
            return (Table)MemberwiseClone();
        }
    }
}
