/*
 * Writes tables with their columns, and mind map arms with their points, as UTF-8 text files in
 * the one-record-per-line format that StructReader reads. Every parent record is written before
 * any child record. Each child stores its parent's list position instead of a reference. Any
 * exception makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Point = System.Drawing.Point;

namespace QUANOTIA.project.IO
{
    /// <summary>
    /// Klasse für den schreibenden Zugriffe auf komplexere Dateiformate
    /// </summary>
    public class StructWriter
    {
        public static bool WriteDatabase(string FileName, ref List<Table> tables)
        {
            try
            {
                List<string> content = new List<string>();

                foreach (Table t in tables)
                {
                    content.Add(
                        "table { Name=\"" + t.Name + "\"," +
                        "Comment=\"" + t.Comment + "\" }");
                }

                // The loop index i is written as TableIndex, which StructReader uses to find the
                // table again among the table lines written above.
                for (int i = 0; i < tables.Count; i++)
                {
                    foreach (Column c in tables[i].Columns)
                    {
                        // Enum properties become their names through string concatenation, and
                        // Enum.Parse in StructReader turns them back into values.
                        content.Add(
                            "column { TableIndex=" + i + "," +
                            "Name=\"" + c.Name + "\"," +
                            "Comment=\"" + c.Comment + "\"," +
                            "Type=" + c.Type + "," +
                            "Length=" + c.Length + "," +
                            "Index=" + c.Index + "," +
                            "Attribute=" + c.Attribute + "," +
                            "Null=" + ((c.Null) ? "true" : "false") + "," +
                            "AutoIncrement=" + ((c.AutoIncrement) ? "true" : "false") + " }");
                    }
                }

                // WriteAllLines replaces any existing file, so an empty table list writes an empty
                // file.
                File.WriteAllLines(FileName, content.ToArray(), Encoding.UTF8); 
                return true;
            }
            catch { return false; }
        }
        public static bool WriteMindmap(string FileName, ref List<Arm> arms)
        {
            try
            {
                List<string> content = new List<string>();

                // For an arm with color R=255, G=128 and B=0, the X2 format writes
                // ArmColor=#FF8000.
                foreach (Arm arm in arms)
                {
                    // Only R, G and B are written, so any alpha value is lost. A carriage return is
                    // dropped, so that a Windows line break is read back as one \n in the same line.
                    content.Add("arm { Title=\"" + arm.Title.Replace("\r", "").Replace("\n", "\\n") + "\"," +
                                    "ArmColor=#" + arm.ArmColor.R.ToString("X2") + 
                                        arm.ArmColor.G.ToString("X2") +
                                        arm.ArmColor.B.ToString("X2") + "," +
                                    "X=" + arm.DrawingPoint.X + "," +
                                    "Y=" + arm.DrawingPoint.Y + " }");
                }


                for (int i = 0; i < arms.Count; i++)
                {
                    foreach (ArmPoint point in arms[i].ArmPoints)
                    {
                        // Index is the arm's position in arms, which matches the order of the arm
                        // lines written above.
                        content.Add("armpoint { Index=" + i + "," +
                                        "Content=\"" + point.Content.Replace("\r", "").Replace("\n", "\\n") + "\"," +
                                        "X=" + point.DrawingPoint.X + "," +
                                        "Y=" + point.DrawingPoint.Y + " }");
                    }
                }

                File.WriteAllLines(FileName, content.ToArray(), Encoding.UTF8); 
                return true;
            }
            catch { return false; }
        }
    }
}
