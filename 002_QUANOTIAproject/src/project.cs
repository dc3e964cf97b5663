/*
 * Holds a project's data model, a window base class that raises project-change events, a
 * character-substitution cipher, and readers that fill lists from line-based text files. A Project
 * keeps its documents, mind maps and notes in lists that start empty. IniReader's list readers
 * each read the whole file as UTF-8 and skip its first two lines. They then take a fixed number of
 * lines per record and use the text after "= " on each line. Any exception makes a reader return
 * false, and its out value keeps whatever was filled in before the failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows;


namespace QUANOTIA.project
{
    /// <summary>
    /// Documentenobjekt
    /// </summary>
    public class Document
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// Returns a shallow copy made by MemberwiseClone. Every field is a string, so giving a
        /// property of the copy a new value leaves the original unchanged.
        /// </summary>
        public Document CloneObject()
        {
            return (Document)this.MemberwiseClone();
        }
    }
    public class Project {
        public string Name {
            get;
            set;
        }

        public string Path {
            get;
            set;
        }

        public bool WebUse {
            get;
            set;
        }

        public string WebPath {
            get;
            set;
        }

        /// <summary>
        /// Has no initializer, so it is null until a caller assigns it.
        /// </summary>
        public QUANOTIA.project.Management Manage {
            get;
            set;
        }

        /// <summary>
        /// The three lists are public fields that start empty, so code can call Add at once without
        /// a null check unless someone replaces them.
        /// </summary>
        public List<Document> Documents = new List<Document>();

        public List<MindMap> MindMaps = new List<MindMap>();

        public List<Note> Notes = new List<Note>();

        public Project() {
        }
    }
    /// <summary>
    /// E-Mailobjekt
    /// </summary>
    public class EMail
    {
        /// <summary>
        /// E-Mail Adresse
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Filled by ReadEMails from the second line of each mail record, with the surrounding
        /// quote characters removed.
        /// </summary>
        public string Display { get; set; }
        /// <summary>
        /// Filled from the third line of each mail record, again without its first and last
        /// character.
        /// </summary>
        public string Person { get; set; }
    }
}

namespace QUANOTIA.project.Event
{
    /// <summary>
    /// Carries one ProjectChange request; Data is untyped, so each handler has to cast it to
    /// whatever the sender put there.
    /// </summary>
    public class ProjectChangeEventArgs : EventArgs
    {
        public bool Refresh { get; set; }
        public Object Data { get; set; }
        public ProjectSaveModus SaveModus { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Which part of the project a ProjectChange asks to save.
    /// </summary>
    public enum ProjectSaveModus
    {
        ManagementEMail,
        ManagementDatabase
    }

    public class ProjectEventWindow : Window
    {
        /// <summary>
        /// Subscribers receive the window as sender together with the args passed to
        /// OnProjectChange.
        /// </summary>
        public event EventHandler<ProjectChangeEventArgs> ProjectChange;

        /// <summary>
        /// Derived windows call this to raise ProjectChange; the null test skips the call when
        /// nobody has subscribed.
        /// </summary>
        protected virtual void OnProjectChange(ProjectChangeEventArgs e)
        {
            if (ProjectChange != null)
                ProjectChange(this, e);
        }
    }

    /// <summary>
    /// Projecteinstellung
    /// </summary>
    public class ProjectSetting
    {
        /// <summary>
        /// Projektname
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// Flag, ob auf dem Webserver gearbeitet werden soll
        /// </summary>
        public bool WebUse { get; set; }
        /// <summary>
        /// Pfad auf dem Webserver
        /// </summary>
        public string WebPath { get; set; }
    }
}

namespace QUANOTIA.project.IO
{
    /// <summary>
    /// Swaps characters through two parallel 16-entry tables: Encrypt maps from orgcrypt to
    /// fincrypt and Decrypt maps the other way.
    /// </summary>
    public class Cryption
    {
        static byte[] orgcrypt = { 0, 16, 32, 48, 64, 80, 96, 112, 128, 144, 160, 176, 192, 208, 224, 240 };
        static byte[] fincrypt = { 64, 112, 0, 192, 32, 240, 80, 96, 176, 144, 16, 128, 160, 48, 208, 224 };

        /// <summary>
        /// Throws if data is null. For each character it takes the first table entry that the
        /// character is at least and that, with its low four bits set, the character does not
        /// exceed plus 15. It then shifts the character by that entry's fincrypt minus orgcrypt
        /// offset. A character that matches no entry is copied unchanged.
        /// </summary>
        public static string Encrypt(string data)
        {
            char[] text = data.ToCharArray();
            for (int h = 0; h < text.Length; h++)
            {
                for (int index = 0; index < orgcrypt.Length; index++)
                {
                    if (text[h] >= orgcrypt[index] && (text[h] | (char)15) <= orgcrypt[index] + 15)
                    {
                        text[h] = (char)((ushort)text[h] + (ushort)fincrypt[index] - (ushort)orgcrypt[index]);
                        // Stops at the first matching entry, so each character is shifted at most
                        // once.
                        break;
                    }
                }
            }
            return new string(text);
        }

        /// <summary>
        /// Overwrites each element of the passed array in place and returns that same array, so the
        /// caller's plaintext is gone afterwards.
        /// </summary>
        public static string[] Encrypt(string[] datas)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = Encrypt(datas[i]);
            }
            return datas;
        }

        /// <summary>
        /// Mirrors Encrypt with the tables' roles swapped. It picks the first fincrypt entry whose
        /// range holds the character and shifts by orgcrypt minus fincrypt.
        /// </summary>
        public static string Decrypt(string data)
        {
            char[] text = data.ToCharArray();
            for (int h = 0; h < text.Length; h++)
            {
                for (int index = 0; index < fincrypt.Length; index++)
                {
                    if (text[h] >= fincrypt[index] && (text[h] | (char)15) <= fincrypt[index] + 15)
                    {
                        text[h] = (char)((ushort)text[h] + (ushort)orgcrypt[index] - (ushort)fincrypt[index]);
                        break;
                    }
                }
            }
            return new string(text);
        }
    }

    public class IniReader
    {
        #region Include Option

        #region Zielgruppenbeschreibung

        /// <summary>
        /// Einlesen der Zielgruppe aus der Zieldatei
        /// </summary>
        ///<param name="FileName">Zugriffspfad auf die INI-Datei</param>
        ///<param name="group">zu befuellende Zielgruppe</param>
        public static bool ReadTargetGroup(String FileName, out TargetGroup group)
        {
            // The out value is created before the try, so a caller gets an object with the fields
            // set so far even when false is returned.
            group = new TargetGroup();

            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);

                foreach (string line in cont)
                {
                    // Lines starting with "#" or a space are skipped. An empty line passes this
                    // test, and its Substring(1) call throws, which ends the read with false.
                    if (!line.StartsWith("#") && !line.StartsWith(" "))
                    {
                        // IndexOf("=") + 2 skips the "=" and the one character after it, so
                        // "AgeBegin = 18" yields "18". A line with no "=" yields its text from
                        // index 1.
                        String val = line.Substring(line.IndexOf("=") + 2);

                        if (line.StartsWith("Sex"))
                            group.Sex = (TargetGroup.SexType)Enum.Parse(typeof(TargetGroup.SexType), val);
                        else if (line.StartsWith("PersonType"))
                            group.Persons = (TargetGroup.PersonType)Enum.Parse(typeof(TargetGroup.PersonType), val);
                        else if (line.StartsWith("AgeBegin"))
                            group.AgeBegin = Convert.ToInt16(val);
                        else
                            group.AgeEnd = Convert.ToInt16(val);
                    }
                }

                return true;
            }
            catch { return false; }
        }

        #endregion

        #region Farben

        /// <summary>
        /// Einlesen der Farben aus der .ini-Datei
        /// </summary>
        ///<param name="FileName">Zugriffspfad auf die INI-Datei</param>
        ///<param name="colors">Farbenliste zum speichern der eingelesenen Farben</param>
        public static bool ReadColors(String FileName, out List<Color> colors)
        {
            colors = new List<Color>();

            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);
                for (int i = 0; i < (cont.Length - 3) / 4; i++)
                {
                    var tmpColor = new Color();

                    tmpColor.Name = cont[i * 4 + 2].Substring(cont[i * 4 + 2].IndexOf("=") + 2);
                    // Drops the first and last character of the value, which removes surrounding
                    // quotes. A value shorter than two characters throws, and the method returns
                    // false.
                    tmpColor.Name = tmpColor.Name.Substring(1, tmpColor.Name.Length - 2);

                    // Convert.ToByte throws on anything outside 0 to 255, which ends the whole
                    // read with false.
                    tmpColor.R = Convert.ToByte(cont[i * 4 + 3].Substring(cont[i * 4 + 3].IndexOf("=") + 2));
                    tmpColor.G = Convert.ToByte(cont[i * 4 + 4].Substring(cont[i * 4 + 4].IndexOf("=") + 2));
                    tmpColor.B = Convert.ToByte(cont[i * 4 + 5].Substring(cont[i * 4 + 5].IndexOf("=") + 2));

                    colors.Add(tmpColor);
                }
                return true;
            }
            catch { return false; }
        }

        #endregion

        #region Database

        /// <summary>
        /// Einlesen der Datenbank aus der .ini-Datei
        /// </summary>
        ///<param name="FileName">Zugriffspfad auf die INI-Datei</param>
        ///<param name="databases">Datenbankliste zum speichern der eingelesenen Datenbanken</param>
        public static bool ReadDatabases(String FileName, out List<Database> databases)
        {
            databases = new List<Database>();

            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);

                for (int i = 0; i < (cont.Length - 3) / 3; i++)
                {
                    var tmpDb = new Database();

                    tmpDb.Name = cont[i * 3 + 2].Substring(cont[i * 3 + 2].IndexOf("=") + 2);
                    tmpDb.Name = tmpDb.Name.Substring(1, tmpDb.Name.Length - 2);

                    tmpDb.Comment = cont[i * 3 + 3].Substring(cont[i * 3 + 3].IndexOf("=") + 2);
                    tmpDb.Comment = tmpDb.Comment.Substring(1, tmpDb.Comment.Length - 2);

                    // The collation value is parsed as written, with no quotes removed. Enum.Parse
                    // is case-sensitive here, so a name that does not match exactly makes the
                    // method return false.
                    tmpDb.CollationTyp = (Database.Collation)Enum.Parse(typeof(Database.Collation), cont[i * 3 + 4].Substring(cont[i * 3 + 4].IndexOf("=") + 2));

                    databases.Add(tmpDb);
                }

                return true;
            }
            catch { return false; }
        }

        #endregion
        
        #region Documents

        /// <summary>
        /// Reads three-line records (name, description, path) in the same layout as ReadDatabases.
        /// Content is never set, so each Document's Content stays null.
        /// </summary>
        public static bool ReadDocuments(string FileName, out List<Document> documents)
        { 
            documents = new List<Document>();
            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);
                for (int i = 0; i < (cont.Length - 3) / 3; i++)
                {
                    var document = new Document();

                    document.Name = cont[i * 3 + 2].Substring(cont[i * 3 + 2].IndexOf("=") + 2);
                    document.Name = document.Name.Substring(1, document.Name.Length - 2);

                    document.Description = cont[i * 3 + 3].Substring(cont[i * 3 + 3].IndexOf("=") + 2);
                    document.Description = document.Description.Substring(1, document.Description.Length - 2);

                    document.Path = cont[i * 3 + 4].Substring(cont[i * 3 + 4].IndexOf("=") + 2);
                    document.Path = document.Path.Substring(1, document.Path.Length - 2);

                    documents.Add(document);
                }

                return true;
            }
            catch { return false; }
        }
        #endregion

        #region EMails

        /// <summary>
        /// Einlesen der Mails aus der .ini-Datei
        /// </summary>
        ///<param name="FileName">Zugriffspfad auf die INI-Datei</param>
        ///<param name="mails">E-Mailliste zum speichern der eingelesenen Mails</param>
        public static bool ReadEMails(String FileName, out List<EMail> mails)
        {
            mails = new List<EMail>();

            try
            {
                string[] cont = File.ReadAllLines(FileName, Encoding.UTF8);

                // Uses the three-line record layout: address, display text and person, each stored
                // without its first and last character.
                for (int i = 0; i < (cont.Length - 3) / 3; i++)
                {
                    EMail tmpMail = new EMail();

                    tmpMail.Address = cont[i * 3 + 2].Substring(cont[i * 3 + 2].IndexOf("=") + 2);
                    tmpMail.Address = tmpMail.Address.Substring(1, tmpMail.Address.Length - 2);

                    tmpMail.Display = cont[i * 3 + 3].Substring(cont[i * 3 + 3].IndexOf("=") + 2);
                    tmpMail.Display = tmpMail.Display.Substring(1, tmpMail.Display.Length - 2);

                    tmpMail.Person = cont[i * 3 + 4].Substring(cont[i * 3 + 4].IndexOf("=") + 2);
                    tmpMail.Person = tmpMail.Person.Substring(1, tmpMail.Person.Length - 2);

                    mails.Add(tmpMail);
                }
                return true;
            }
            catch { return false; }
        }

        #endregion

        #region MindMaps

        public static bool ReadMindmaps(string FileName, out List<MindMap> mindmaps)
        {
            mindmaps=new List<MindMap>();
            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);

                // Each mind map takes seven lines, from index 7i+2 to 7i+8. A 17-line file gives
                // (17 - 3) / 7 = 2 maps, which use lines up to index 15.
                for (int i = 0; i < (cont.Length - 3) / 7; i++)
                {
                    var tmpMindMap = new MindMap();

                    tmpMindMap.Name = cont[i * 7 + 2].Substring(cont[i * 7 + 2].IndexOf("=") + 2);
                    tmpMindMap.Name = tmpMindMap.Name.Substring(1, tmpMindMap.Name.Length - 2);

                    tmpMindMap.Description = cont[i * 7 + 3].Substring(cont[i * 7 + 3].IndexOf("=") + 2);
                    tmpMindMap.Description = tmpMindMap.Description.Substring(1, tmpMindMap.Description.Length - 2);

                    tmpMindMap.Path = cont[i * 7 + 4].Substring(cont[i * 7 + 4].IndexOf("=") + 2);
                    tmpMindMap.Path = tmpMindMap.Path.Substring(1, tmpMindMap.Path.Length - 2);

                    tmpMindMap.Title = cont[i * 7 + 5].Substring(cont[i * 7 + 5].IndexOf("=") + 2);
                    tmpMindMap.Title = tmpMindMap.Title.Substring(1, tmpMindMap.Title.Length - 2);
                    // Turns each literal backslash-n pair in the file into a real line break, so
                    // titles can span lines.
                    tmpMindMap.Title = tmpMindMap.Title.Replace("\\n", "\n");

                    // ColorTranslator.FromHtml accepts HTML colour text such as "#RRGGBB" or a
                    // colour name. Text it cannot parse throws, and the method returns false.
                    tmpMindMap.BackColor = ColorTranslator.FromHtml(cont[i * 7 + 6].Substring(cont[i * 7 + 6].IndexOf("=") + 2));

                    // X and Y come from two separate lines, the sixth and seventh of the record.
                    tmpMindMap.DrawPoint = new System.Drawing.Point(Convert.ToInt32(cont[i * 7 + 7].Substring(cont[i * 7 + 7].IndexOf("=") + 2)), Convert.ToInt32(cont[i * 7 + 8].Substring(cont[i * 7 + 8].IndexOf("=") + 2)));
                  
                    mindmaps.Add(tmpMindMap);
                }
                return true;
            }
            catch { return false; }
        }


        #endregion

        #region Notes

        public static bool ReadNotes(string FileName, out List<Note> notes)
        {
            notes=new List<Note>();
            
            try
            {
                string[] cont = System.IO.File.ReadAllLines(FileName, System.Text.Encoding.UTF8);

                for (int i = 0; i < (cont.Length - 3) / 8; i++)
                {
                    var tmpNote = new Note();
                    string tmpS=cont[i * 8 + 2].Substring(cont[i * 8 + 2].IndexOf("=") + 2);
                    string tmpE=cont[i * 8 + 3].Substring(cont[i * 8 + 3].IndexOf("=") + 2);

                    // Positions are stored as "x,y" on one line, for example "10,20" becomes
                    // Point(10, 20). A value without a comma fails on index 1 and ends the read
                    // with false.
                    tmpNote.StartPosition = new System.Drawing.Point(Convert.ToInt32(tmpS.Split(',')[0]), Convert.ToInt32(tmpS.Split(',')[1]));
                    tmpNote.EndPosition = new System.Drawing.Point(Convert.ToInt32(tmpE.Split(',')[0]), Convert.ToInt32(tmpE.Split(',')[1]));

                    tmpNote.NoteId = (Note.ID)Enum.Parse(typeof(Note.ID), cont[i * 8 + 4].Substring(cont[i * 8 + 4].IndexOf("=") + 2));
                    // Priority has to fit in a byte (0 to 255), otherwise the method returns
                    // false.
                    tmpNote.Priority = Convert.ToByte(cont[i * 8 + 5].Substring(cont[i * 8 + 5].IndexOf("=") + 2));
                    tmpNote.NoteColor = ColorTranslator.FromHtml(cont[i * 8 + 6].Substring(cont[i * 8 + 6].IndexOf("=") + 2));

                    tmpNote.Header = cont[i *8 + 7].Substring(cont[i *8 + 7].IndexOf("=") + 2);
                    tmpNote.Header = tmpNote.Header.Substring(1, tmpNote.Header.Length - 2);

                    tmpNote.Content = cont[i * 8 + 8].Substring(cont[i * 8 + 8].IndexOf("=") + 2);
                    tmpNote.Content = tmpNote.Content.Substring(1, tmpNote.Content.Length - 2);
                    // As with mind-map titles, each literal backslash-n pair in the content
                    // becomes a real line break.
                    tmpNote.Content = tmpNote.Content.Replace("\\n", "\n");


                    // The creation time is stored as six comma-separated numbers, so
                    // "2020,1,2,3,4,5" becomes 2 January 2020 at 03:04:05. An impossible date or
                    // time, or fewer than six numbers, throws and the method returns false.
                    string[] E = cont[i * 8 + 9].Substring(cont[i * 8 + 9].IndexOf("=") + 2).Split(',');//datetime
                    tmpNote.CreateDateTime = new System.DateTime(Convert.ToInt32(E[0]),//year
                            Convert.ToInt32(E[1]),//month
                            Convert.ToInt32(E[2]),//day
                            Convert.ToInt32(E[3]),//hh
                            Convert.ToInt32(E[4]),//mm
                            Convert.ToInt32(E[5]));//ss

                    notes.Add(tmpNote);
                }

                return true;
            }
            catch {return false;}
        }

        #endregion

        #endregion
    }
}
