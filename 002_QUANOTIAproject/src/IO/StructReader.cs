/*
 * Reads the line-based database and mind map files that StructWriter writes, with one record per
 * line in the form keyword { Field=value,... }. Each line is split into a keyword and a field
 * list. A record that belongs to a parent carries the parent's position in the list read so far,
 * so parents must come before their children. An unknown keyword or any parse error stops reading
 * and returns false, and the out list keeps the records read up to then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Point = System.Drawing.Point;

namespace QUANOTIA.project.IO
{
    /// <summary>
    /// Klasse für den lesenden Zugriff auf komplexere Dateiformate
    /// </summary>
    public class StructReader
    {
        public static bool ReadDatabase(string FileName, out List<Table> tables)
        {
            tables = new List<Table>();
            try
            {
                string[] content = File.ReadAllLines(FileName, Encoding.UTF8);

                foreach (string line in content)
                {
                    // A line without a space, such as an empty line, makes IndexOf return -1 and
                    // Substring throw, so the method returns false.
                    string act  = line.Substring(0, line.IndexOf(" "));
                    // Takes the text between the first "{ " and the last " }" without the padding
                    // spaces, e.g. "table { Name="A",Comment="B" }" gives Name="A",Comment="B".
                    string con  = line.Substring(line.IndexOf("{") + 2, line.LastIndexOf("}") - line.IndexOf("{") - 3);
                    // Fields are split on each comma that begins the next field, so that names and
                    // comments may hold commas.
                    string[] dat= Regex.Split(con, ",(?=(?:Name|Comment|Type|Length|Index|Attribute|Null|AutoIncrement)=)");

                    if (act == "table")
                    {
                        Table table   = new Table();
                        // Strips the field name and the quotes. For Name="A" the equals sign is at
                        // 4, so the start is 6 and the length is 8 - 4 - 3 = 1, which gives A.
                        table.Name    = dat[0].Substring(dat[0].IndexOf("=") + 2, dat[0].Length - dat[0].IndexOf("=") - 3);
                        table.Comment = dat[1].Substring(dat[1].IndexOf("=") + 2, dat[1].Length - dat[1].IndexOf("=") - 3);
                        tables.Add(table);
                    }
                    else if (act == "column")
                    {
                        Column Column   = new Column();
                        // dat[0] holds the TableIndex, so the column's own fields start at dat[1].
                        Column.Name     = dat[1].Substring(dat[1].IndexOf("=") + 2, dat[1].Length - dat[1].IndexOf("=") - 3);
                        Column.Comment  = dat[2].Substring(dat[2].IndexOf("=") + 2, dat[2].Length - dat[2].IndexOf("=") - 3);
                        // Enum values are stored by name, so an unknown name makes Enum.Parse
                        // throw and the read fail.
                        Column.Type     = (Column.ColType)Enum.Parse(typeof(Column.ColType), dat[3].Substring(dat[3].IndexOf("=") + 1));
                        Column.Length   = Convert.ToUInt32(dat[4].Substring(dat[4].IndexOf("=") + 1));
                        Column.Index    = (Column.ColIndex)Enum.Parse(typeof(Column.ColIndex), dat[5].Substring(dat[5].IndexOf("=") + 1));
                        Column.Attribute= (Column.ColAttribute)Enum.Parse(typeof(Column.ColAttribute), dat[6].Substring(dat[6].IndexOf("=") + 1));
                        Column.Null     = dat[7].Contains("true");
                        Column.AutoIncrement = dat[8].Contains("true");
                        // The index refers to the tables list read so far. A column line before
                        // its table line, or an index out of range, throws and yields false.
                        tables[Convert.ToInt16(dat[0].Substring(dat[0].IndexOf("=") + 1))].Columns.Add(Column);
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch { return false; }
        }
        public static bool ReadMindmap(string FileName, out List<Arm> arms)
        {
            arms = new List<Arm>();
            try
            {
                string[] content = File.ReadAllLines(FileName, Encoding.UTF8);

                foreach (string line in content)
                {
                    string act = line.Substring(0, line.IndexOf(" "));
                    string con = line.Substring(line.IndexOf("{") + 2, line.LastIndexOf("}") - line.IndexOf("{") - 3);
                    // Title and Index are the first fields of their lines, so only the later field
                    // names need to be split on.
                    string[] dat = Regex.Split(con, ",(?=(?:ArmColor|Content|X|Y)=)");

                    if (act == "arm")
                    {
                        Arm Arm = new Arm();
                        Arm.Title = dat[0].Substring(dat[0].IndexOf("=") + 2, dat[0].Length - dat[0].IndexOf("=") - 3);
                        Arm.Title = Arm.Title.Replace("\\n", "\n");
                        // FromHtml reads the #RRGGBB text that StructWriter writes.
                        Arm.ArmColor = System.Drawing.ColorTranslator.FromHtml(dat[1].Substring(dat[1].IndexOf("=") + 1));
                        Arm.DrawingPoint = new System.Drawing.Point(
                            Convert.ToInt32(dat[2].Substring(dat[2].IndexOf("=") + 1)),
                            Convert.ToInt32(dat[3].Substring(dat[3].IndexOf("=") + 1)));
                        arms.Add(Arm);
                    }
                    else if (act == "armpoint")
                    {
                        ArmPoint Apoint     = new ArmPoint();
                        Apoint.Content      = dat[1].Substring(dat[1].IndexOf("=") + 2, dat[1].Length - dat[1].IndexOf("=") - 3);
                        Apoint.Content      = Apoint.Content.Replace("\\n", "\n");
                        Apoint.DrawingPoint = new System.Drawing.Point(
                            Convert.ToInt32(dat[2].Substring(dat[2].IndexOf("=") + 1)),
                            Convert.ToInt32(dat[3].Substring(dat[3].IndexOf("=") + 1)));
                        // The armpoint's Index is the position of its arm in the arms list, so the
                        // arm line must appear earlier in the file.
                        arms[Convert.ToInt32(dat[0].Substring(dat[0].IndexOf("=") + 1))].ArmPoints.Add(Apoint);
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch { return false; }
        }
    }
}
