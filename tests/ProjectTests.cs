/*
 * Writes a complete sample project with the project's own writers and reads it back through
 * ProjectLoader. WriteSample fills every list with two entries whose values hold commas, braces
 * and line breaks. It writes the main file, the settings INI files, one struct file per database
 * and per mind map, and two document texts. Load reads the main file and opens it through Modal,
 * expecting no message box. The remaining tests compare read values with written ones, check that
 * the main file is encoded, and damage single files to check that loading fails with one message
 * box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QUANOTIA.project;
using QUANOTIA.project.IO;
using Xunit;

public class ProjectTests
{
    /// <summary>
    /// A project with every kind of item, two where there are lists, written by the writers into
    /// a new folder.
    /// </summary>
    public static Project WriteSample(string dir)
    {
        // Creates the four sub-folders that the files below are written into.
        foreach (string sub in new[] { "settings", "databases", "maps", "documents" })
            Directory.CreateDirectory(Path.Combine(dir, sub));
        var users = new Table { Name = "users", Comment = "Benutzer, Kunden {alt}" };
        // A comment holding a comma and a closing brace checks that such characters survive inside
        // a struct file value.
        users.Columns.Add(new Column { Name = "id", Comment = "Schlüssel, fortlaufend }", Type = Column.ColType.Int, Length = 11, Index = Column.ColIndex.Primary, Attribute = Column.ColAttribute.Unsigned, AutoIncrement = true });
        users.Columns.Add(new Column { Name = "name", Comment = "", Type = Column.ColType.Varchar, Length = 80, Index = Column.ColIndex.Unique, Null = true });
        // The title's CRLF is read back below as a lone LF, and so are the other CRLF values in
        // this sample.
        var arm = new Arm { Title = "Arm, eins\r\n1 }", ArmColor = System.Drawing.Color.FromArgb(255, 1, 2, 3), DrawingPoint = new System.Drawing.Point(4, 5) };
        arm.ArmPoints.Add(new ArmPoint { Content = "Punkt, {a}", DrawingPoint = new System.Drawing.Point(6, 7) });
        arm.ArmPoints.Add(new ArmPoint { Content = "Punkt\n2", DrawingPoint = new System.Drawing.Point(8, 9) });
        // Path is the folder itself. The main file appears there as the name plus .quanotia, which
        // is what Load opens.
        var proj = new Project
        {
            Name = "Muster", Path = dir, WebUse = true, WebPath = "",
            Manage = new Management { Target = "Ziel\nzwei", Content = "Inhalt", Group = new TargetGroup { Sex = TargetGroup.SexType.Female, Persons = TargetGroup.PersonType.Business, AgeBegin = 18, AgeEnd = 65 } }
        };
        proj.Manage.Colors.Add(new QUANOTIA.project.Color { Name = "Rot", R = 255, G = 0, B = 0 });
        proj.Manage.Colors.Add(new QUANOTIA.project.Color { Name = "Grau", R = 128, G = 128, B = 128 });
        proj.Manage.EMails.Add(new EMail { Address = "a@b.de", Display = "A", Person = "Anna" });
        proj.Manage.EMails.Add(new EMail { Address = "c@d.de", Display = "C", Person = "Carl" });
        proj.Manage.Databases.Add(new Database { Name = "shop", Comment = "Laden", CollationTyp = Database.Collation.utf8_general_ci, Tables = new List<Table> { users, new Table { Name = "log", Comment = "" } } });
        proj.Manage.Databases.Add(new Database { Name = "blog", Comment = "", CollationTyp = Database.Collation.latin1_german2_ci });
        proj.Documents.Add(new Document { Name = "Plan", Description = "Erster", Path = "plan.txt" });
        proj.Documents.Add(new Document { Name = "Text", Description = "Zweiter", Path = "text.txt" });
        // The second arm and the second map are kept bare, so empty titles, zero points and empty
        // lists are read back as well.
        proj.MindMaps.Add(new MindMap { Name = "Karte", Description = "Eins", Path = "karte.map", Title = "Titel\r\nzwei", BackColor = System.Drawing.Color.FromArgb(255, 0x12, 0x34, 0x56), DrawPoint = new System.Drawing.Point(10, 20), Arms = new List<Arm> { arm, new Arm { Title = "", ArmColor = System.Drawing.Color.Black } } });
        proj.MindMaps.Add(new MindMap { Name = "Leer", Description = "", Path = "leer.map", Title = "", BackColor = System.Drawing.Color.White });
        proj.Notes.Add(new Note { Header = "Kopf", Content = "Zeile\r\nzwei", NoteId = Note.ID.Documents, Priority = 2, NoteColor = System.Drawing.Color.FromArgb(255, 255, 255, 0), StartPosition = new System.Drawing.Point(1, 2), EndPosition = new System.Drawing.Point(300, 200), CreateDateTime = new DateTime(2026, 12, 13, 14, 15, 16) });
        // The second note sets no id and no positions, which read back as other and two zero
        // points.
        proj.Notes.Add(new Note { Header = "Zwei", Content = "", Priority = 1, NoteColor = System.Drawing.Color.FromArgb(255, 0, 0, 255), CreateDateTime = new DateTime(2025, 1, 2, 3, 4, 5) });

        // The path ends in a slash so that the file names below can be appended directly.
        string settings = Path.Combine(dir, "settings") + "/";
        var group = proj.Manage.Group;
        // The writers take ref arguments, so the group is copied to a local first, and each write
        // must report true.
        Assert.True(ProjectStream.WriteProjectFile(ref proj));
        Assert.True(IniWriter.WriteTargetGroup(settings + "TargetGroup.ini", ref group));
        Assert.True(IniWriter.WriteColors(settings + "Colors.ini", ref proj.Manage.Colors));
        Assert.True(IniWriter.WriteDatabases(settings + "Database.ini", ref proj.Manage.Databases));
        Assert.True(IniWriter.WriteDocuments(settings + "Document.ini", ref proj.Documents));
        Assert.True(IniWriter.WriteEMails(settings + "EMail.ini", ref proj.Manage.EMails));
        Assert.True(IniWriter.WriteMindmaps(settings + "MindMap.ini", ref proj.MindMaps));
        Assert.True(IniWriter.WriteNotes(settings + "Notes.ini", ref proj.Notes));
        // Each database gets a .db file named after it, and each map a file under its Path. The
        // damage tests below alter exactly these files.
        foreach (Database db in proj.Manage.Databases)
            Assert.True(StructWriter.WriteDatabase(Path.Combine(dir, "databases", db.Name + ".db"), ref db.Tables));
        foreach (MindMap map in proj.MindMaps)
            Assert.True(StructWriter.WriteMindmap(Path.Combine(dir, "maps", map.Path), ref map.Arms));
        File.WriteAllText(Path.Combine(dir, "documents", "plan.txt"), "Planungstext");
        File.WriteAllText(Path.Combine(dir, "documents", "text.txt"), "Zweiter Text");
        return proj;
    }

    public static string NewFolder()
    {
        // The GUID in N form gives every call a new folder, so tests do not share files.
        string dir = Path.Combine(Path.GetTempPath(), "quanotia-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static Project Load(string dir, string name)
    {
        string content = File.ReadAllText(Path.Combine(dir, name + ".quanotia"), Encoding.UTF8);
        Project proj = null;
        bool opened = false;
        // Zero from Modal means no message box came up during loading.
        Assert.Equal(0, Modal.Close(() => opened = ProjectLoader.LoadProject(ref content, dir, out proj)));
        Assert.True(opened);
        return proj;
    }

    [Fact]
    public void WrittenProjectOpensWithEveryValue()
    {
        string dir = NewFolder();
        WriteSample(dir);
        Project p = Load(dir, "Muster");

        Assert.Equal(new object[] { "Muster", dir, true, "", "Ziel\nzwei", "Inhalt" }, new object[] { p.Name, p.Path, p.WebUse, p.WebPath, p.Manage.Target, p.Manage.Content });
        // The ages come back as short, so the expected values are cast to short for the object
        // array comparison.
        Assert.Equal(new object[] { TargetGroup.SexType.Female, TargetGroup.PersonType.Business, (short)18, (short)65 }, new object[] { p.Manage.Group.Sex, p.Manage.Group.Persons, p.Manage.Group.AgeBegin, p.Manage.Group.AgeEnd });
        Assert.Equal("Rot 255 0 0|Grau 128 128 128", string.Join("|", p.Manage.Colors.ConvertAll(c => c.Name + " " + c.R + " " + c.G + " " + c.B)));
        Assert.Equal("a@b.de A Anna|c@d.de C Carl", string.Join("|", p.Manage.EMails.ConvertAll(m => m.Address + " " + m.Display + " " + m.Person)));
        Assert.Equal("shop Laden utf8_general_ci 2|blog  latin1_german2_ci 0", string.Join("|", p.Manage.Databases.ConvertAll(d => d.Name + " " + d.Comment + " " + d.CollationTyp + " " + d.Tables.Count)));
        Table users = p.Manage.Databases[0].Tables[0];
        Assert.Equal("users Benutzer, Kunden {alt}|log ", string.Join("|", p.Manage.Databases[0].Tables.ConvertAll(t => t.Name + " " + t.Comment)));
        // The second column sets no attribute and no auto increment, so None and False come back.
        Assert.Equal("id Schlüssel, fortlaufend } Int 11 Primary Unsigned False True|name  Varchar 80 Unique None True False", string.Join("|", users.Columns.ConvertAll(c => string.Join(" ", c.Name, c.Comment, c.Type, c.Length, c.Index, c.Attribute, c.Null, c.AutoIncrement))));
        // Content is filled from the document files written at the end of WriteSample.
        Assert.Equal("Plan Erster plan.txt Planungstext|Text Zweiter text.txt Zweiter Text", string.Join("|", p.Documents.ConvertAll(d => string.Join(" ", d.Name, d.Description, d.Path, d.Content))));
        // Colours are masked to RGB so that alpha is left out of the comparison. The bare map
        // reads back with a white background, a zero point and no arms.
        Assert.Equal("Karte Eins karte.map Titel\nzwei 123456 {X=10,Y=20} 2|Leer  leer.map  FFFFFF {X=0,Y=0} 0", string.Join("|", p.MindMaps.ConvertAll(m => string.Join(" ", m.Name, m.Description, m.Path, m.Title, (m.BackColor.ToArgb() & 0xFFFFFF).ToString("X6"), m.DrawPoint, m.Arms.Count))));
        Arm arm = p.MindMaps[0].Arms[0];
        Assert.Equal("Arm, eins\n1 } 010203 {X=4,Y=5} Punkt, {a} {X=6,Y=7} Punkt\n2 {X=8,Y=9}", string.Join(" ", arm.Title, (arm.ArmColor.ToArgb() & 0xFFFFFF).ToString("X6"), arm.DrawingPoint, arm.ArmPoints[0].Content, arm.ArmPoints[0].DrawingPoint, arm.ArmPoints[1].Content, arm.ArmPoints[1].DrawingPoint));
        // The sortable date format shows that seconds are kept. The note without an id reads back
        // as other.
        Assert.Equal("Kopf Zeile\nzwei Documents 2 FFFF00 {X=1,Y=2} {X=300,Y=200} 2026-12-13T14:15:16|Zwei  other 1 0000FF {X=0,Y=0} {X=0,Y=0} 2025-01-02T03:04:05", string.Join("|", p.Notes.ConvertAll(n => string.Join(" ", n.Header, n.Content, n.NoteId, n.Priority, (n.NoteColor.ToArgb() & 0xFFFFFF).ToString("X6"), n.StartPosition, n.EndPosition, n.CreateDateTime.ToString("s")))));
    }

    [Fact]
    public void ProjectFileIsNotPlainTextAndReadsBack()
    {
        string dir = NewFolder();
        WriteSample(dir);
        string raw = File.ReadAllText(Path.Combine(dir, "Muster.quanotia"), Encoding.UTF8);
        // The stored main file holds neither the project name nor the word project nor a newline,
        // yet Decrypt gives back the Name attribute.
        Assert.DoesNotContain("Muster", raw);
        Assert.DoesNotContain("project", raw);
        Assert.DoesNotContain("\n", raw);
        Assert.Contains("Name=\"Muster\"", Cryption.Decrypt(raw));
        // Characters above 255 pass unchanged, the others change block and come back.
        Assert.Equal("Aé€", Cryption.Decrypt(Cryption.Encrypt("Aé€")));
        // A single letter always encrypts to the same text, so the assertion pins the mapping that
        // writing and reading share.
        Assert.Equal("!", Cryption.Encrypt("A"));
    }

    [Theory]
    [InlineData("settings/Colors.ini", "Red       = 300")]
    [InlineData("settings/Database.ini", "Collation = utf8_unknown")]
    [InlineData("settings/Notes.ini", "End      = 5")]
    [InlineData("settings/TargetGroup.ini", "Sex        = Neutral")]
    [InlineData("databases/shop.db", "view { }")]
    [InlineData("maps/karte.map", "armpoint { Index=7,Content=\"x\",X=1,Y=2 }")]
    public void DamagedFileIsReportedAndProjectNotOpened(string file, string line)
    {
        string dir = NewFolder();
        WriteSample(dir);
        string path = Path.Combine(dir, file);
        List<string> lines = new List<string>(File.ReadAllLines(path));
        // Each bad line goes in as the fourth line, or at the end of a shorter file: a two-line
        // file gets it as its third line.
        lines.Insert(Math.Min(3, lines.Count), line);
        File.WriteAllLines(path, lines);
        string content = File.ReadAllText(Path.Combine(dir, "Muster.quanotia"), Encoding.UTF8);
        Project proj = null;
        bool opened = true;
        // One message box and a false result show that a single bad value in any of these files
        // stops the whole project from opening.
        Assert.Equal(1, Modal.Close(() => opened = ProjectLoader.LoadProject(ref content, dir, out proj)));
        Assert.False(opened);
    }

    [Fact]
    public void MissingDocumentOrDamagedMainFileIsReported()
    {
        string dir = NewFolder();
        WriteSample(dir);
        // A deleted document file is enough to stop loading.
        File.Delete(Path.Combine(dir, "documents", "text.txt"));
        string content = File.ReadAllText(Path.Combine(dir, "Muster.quanotia"), Encoding.UTF8);
        Project proj;
        bool opened = true;
        Assert.Equal(1, Modal.Close(() => opened = ProjectLoader.LoadProject(ref content, dir, out proj)));
        Assert.False(opened);
        // Unencrypted text is refused as main file content as well.
        string plain = "Name=\"Muster\"";
        Assert.Equal(1, Modal.Close(() => opened = ProjectLoader.LoadProject(ref plain, dir, out proj)));
        Assert.False(opened);
    }
}
