/*
 * Saves and loads a project's settings as one encrypted text file. WriteProjectFile builds a fixed
 * block layout, passes it through Cryption.Encrypt and writes it. ReadProjectFile passes the text
 * through Cryption.Decrypt and takes each field from a fixed line of that same layout. Any
 * exception makes either method return false.
 */
using System;
using System.IO;
using System.Text;

namespace QUANOTIA.project.IO
{
    public class ProjectStream
    {
        /// <summary>
        /// Entschlüsselt den Inhalt einer .quanotia Datei und überträgt ihn in ein Projekt
        /// </summary>
        /// <param name="Content">Verschlüsselter Inhalt der .quanotia Datei</param>
        /// <param name="proj">Zielprojekt</param>
        /// <returns>true bei erfolg</returns>
        public static bool ReadProjectFile(ref string Content, ref Project proj)
        {
            try
            {
                string[] full = Cryption.Decrypt(Content).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // For "    Name="Abc"," the equals sign is at 8, so the start is 10 and the length
                // is 13 - 8 - 2 = 3, which gives Abc. This needs the quote to follow the equals
                // sign directly.
                proj.Name = full[3].Substring(full[3].IndexOf('"') + 1, full[3].LastIndexOf('"') - full[3].IndexOf('=') - 2);
                proj.WebUse = full[4].Contains("true");
                // A length of 14 is a line with an empty quoted value, for example four spaces
                // followed by WebPath="".
                proj.WebPath = (full[5].Length == (14)) ? "" : full[5].Substring(full[5].IndexOf('"') + 1, full[5].LastIndexOf('"') - full[5].IndexOf('"') - 1);
            
                proj.Manage.Target = (full[9].Length == (14)) ? "" : full[9].Substring(full[9].IndexOf('"') + 1, full[9].LastIndexOf('"') - full[9].IndexOf('"') - 1);
                // Undoes the escaping of line breaks done by WriteProjectFile, so a multi-line
                // value survives the one-field-per-line layout.
                proj.Manage.Target = proj.Manage.Target.Replace("\\n", "\n");
                proj.Manage.Content = (full[10].Length == (14)) ? "" : full[10].Substring(full[10].IndexOf('"') + 1, full[10].LastIndexOf('"') - full[10].IndexOf('"') - 1);
                proj.Manage.Content = proj.Manage.Content.Replace("\\n", "\n");
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Erstellt, verschlüsselt und speichert die .quanotia Datei eines Projekts
        /// </summary>
        /// <param name="proj">Quellprojekt</param>
        /// <returns>true bei erfolg</returns>
        public static bool WriteProjectFile(ref Project proj)
        {
            try
            {
                string write = "# MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT #" +
                    "\nproject" +
                    "\n{" +
                    "\n    Name=\"" + proj.Name + "\"," +
                    "\n    WebUse=" + ((proj.WebUse) ? "true" : "false" ) + "," +
                    "\n    WebPath=\"" + (string.IsNullOrEmpty(proj.WebPath) ? "" : Path.GetFullPath(proj.WebPath)) + "\"" +
                    "\n}" +
                    "\nmanagement" +
                    "\n{" +
                    "\n    Target=\"" + proj.Manage.Target.Replace("\n", "\\n")     + "\"," +
                    "\n    Content=\"" + proj.Manage.Content.Replace("\n", "\\n") + "\"" +
                    "\n}" +
                    "\n# MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT - MAIN FILE FOR PROJECT #";
                // The file name comes from the project name, so renaming a project writes a new
                // .quanotia file.
                File.WriteAllText(Path.GetFullPath(proj.Path + "//" + proj.Name + ".quanotia"), Cryption.Encrypt(write), Encoding.UTF8);
                return true;
            }
            catch { return false; }
        }
    }
}
