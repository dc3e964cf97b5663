using System;

namespace QUANOTIA.project
{
    /// <summary>
    /// Holds information about a column.<br />
    /// Information are based on https://dev.mysql.com/doc/refman/5.0/en/create-table.html
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Type of a MySQL column
        /// </summary>
        public enum ColType
        {
            /// <summary>
            /// Members after TinyInt take consecutive values, so inserting or reordering one
            /// changes the stored number of every later type.
            /// </summary>
            TinyInt = 0, //BOOLEAN
            SmallInt,
            MediumInt,
            Int,
            BigInt,
            Decimal,
            Float,
            Double,
            Date,
            Time,
            DateTime,
            Timestamp,
            Char,
            Varchar,
            TinyText,
            Text,
            MediumText,
            LongText
        }

        /// <summary>
        /// Index of a MySQL column
        /// </summary>
        public enum ColIndex
        {
            /// <summary>
            /// None being 0 makes it the value of any Column field not yet assigned.
            /// </summary>
            None = 0,
            Primary,
            Unique,
            Index,
            Fulltext
        }

        /// <summary>
        /// Attribute of a column
        /// </summary>
        public enum ColAttribute
        {
            /// <summary>
            /// Members are numbered in order from None, so new attributes belong at the end to keep
            /// existing numbers stable.
            /// </summary>
            None = 0,
            Binary,
            Unsigned,
            Unsigned_Zerofill,
            onUpdateTimestamp //aka. CURRENT_TIMESTAMP
        }

        /// <summary>
        /// Type, Index and Attribute are set explicitly, though each equals its enum's zero value;
        /// Length stays 0 and both flags stay false.
        /// </summary>
        public Column()
        {
            Type = ColType.TinyInt;
            Index = ColIndex.None;
            Attribute = ColAttribute.None;
        }

        /// <summary>
        /// Name of the column
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// comment of the column
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Type of a MySQL column
        /// </summary>
        public ColType Type { get; set; }

        /// <summary>
        /// Length of content
        /// </summary>
        public uint Length { get; set; }

        /// <summary>
        /// Index of a MySQL column
        /// </summary>
        public ColIndex Index { get; set; }

        /// <summary>
        /// Attribute of a column
        /// </summary>
        public ColAttribute Attribute { get; set; }

        /// <summary>
        /// Determines, whether a column can have null values
        /// </summary>
        public bool Null { get; set; }

        /// <summary>
        /// Determines, whether a column automatically increments by +1
        /// </summary>
        public bool AutoIncrement { get; set; }

        /// <summary>
        /// Returns a copy of the <code>Column</code> object
        /// </summary>
        /// <returns></returns>
        public Column CloneObject()
        {
            // MemberwiseClone is shallow, but every field here is a value type or an immutable
            // string, so the copy shares no mutable state with the original.
            return (Column)MemberwiseClone();
        }

        /// <summary>
        /// Gets the maximum length of a given column type or 0 on error
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static uint GetMaxLength(ColType type)
        {
            // Any value outside the listed members, such as a number cast to ColType, falls
            // through to the final return of 0.
            switch (type)
            {
                case ColType.TinyInt:
                    return 4;
                case ColType.SmallInt:
                    return 6;
                case ColType.MediumInt:
                    return 9;
                case ColType.Int:
                    return 11;
                case ColType.BigInt:
                    return 20;
                case ColType.Decimal:
                    return 10;
                case ColType.Float:
                    return 10;
                case ColType.Double:
                    return 10;
                case ColType.Date:
                    return 10;
                case ColType.Time:
                    return 10;
                case ColType.DateTime:
                    return 19;
                case ColType.Timestamp:
                    return 11;
                case ColType.Char:
                    return 255;
                case ColType.Varchar:
                    return 255;
                case ColType.TinyText:
                    return 255;
                case ColType.Text:
                    // Text allows 65535, which is 2^16 - 1.
                    return 65535;
                case ColType.MediumText:
                    // MediumText allows 16777215, which is 2^24 - 1.
                    return 16777215;
                case ColType.LongText:
                    // LongText takes uint.MaxValue, 4294967295, the largest value the Length
                    // property can hold.
                    return uint.MaxValue;
            }

            // Callers must treat 0 as "no known maximum", since no listed type maps to it.
            return 0;
        }
    }
}
