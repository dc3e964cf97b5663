/*
 * Builds a Project from a project directory by reading the main project file, then a fixed series
 * of ini files under settings, then one file per database, mindmap and document entry named in
 * those ini files. Each reader fills a part of the new Project through an out argument. The first
 * failure shows an error dialog and returns false, leaving the partly filled project in proj. The
 * order matters because the later loops walk the Databases, MindMaps and Documents lists, which
 * only the ini reads create.
 */
using System.IO;
using System.Windows.Forms;
using QUANOTIA.project.IO;


namespace QUANOTIA.project {
    public class ProjectLoader {

        /// <summary>
        /// mainfile goes by ref to ReadProjectFile, so the caller's string may come back changed;
        /// proj is always assigned, even when false is returned.
        /// </summary>
        public static bool LoadProject(ref string mainfile, string directory, out Project proj) {
            proj = new Project();
            // Manage must exist before the ini reads write Colors, Databases, EMails and Group
            // into it.
            proj.Manage = new Management();

            // Path holds the directory unchanged; every file path below is built by appending a
            // fixed subfolder to this same directory.
            proj.Path = directory;

            if (!ProjectStream.ReadProjectFile(ref mainfile, ref proj)) {
                MessageBox.Show("Die Projekt-Datei ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!IniReader.ReadColors(directory + @"//settings//Colors.ini", out proj.Manage.Colors)) {
                MessageBox.Show("Die Ini-Datei Colors.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!IniReader.ReadDatabases(directory + @"//settings//Database.ini", out proj.Manage.Databases)) {
                MessageBox.Show("Die Ini-Datei Database.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!IniReader.ReadDocuments(directory + @"//settings//Document.ini", out proj.Documents)) {
                MessageBox.Show("Die Ini-Datei Document.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!IniReader.ReadEMails(directory + @"//settings//EMail.ini", out proj.Manage.EMails)) {
                MessageBox.Show("Die Ini-Datei EMail.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!IniReader.ReadMindmaps(directory + @"//settings//MindMap.ini", out proj.MindMaps)) {
                MessageBox.Show("Die Ini-Datei MindMap.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!IniReader.ReadNotes(directory + @"//settings//Notes.ini", out proj.Notes)) {
                MessageBox.Show("Die Ini-Datei Notes.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The target group is read into a local and stored only after the read succeeds, so
            // Manage.Group stays unset on failure.
            TargetGroup group;
            if (!IniReader.ReadTargetGroup(directory + @"//settings//TargetGroup.ini", out group)) {
                MessageBox.Show("Die Ini-Datei TargetGroup.ini ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            proj.Manage.Group = group;

            #region Load the data
            //Loads database tables
            for (int i = 0; i < proj.Manage.Databases.Count; ++i) {
                // The file name comes from the entry's Name plus ".db", so an entry named "Sales"
                // is read from directory + "//databases//Sales.db"; its Tables are filled in
                // place.
                if (!StructReader.ReadDatabase(directory + @"//databases//" + proj.Manage.Databases[i].Name + ".db", out proj.Manage.Databases[i].Tables)) {
                    MessageBox.Show("Die Datenbank-Datei " + proj.Manage.Databases[i].Name + ".db ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //Loads Arms of the Mindmaps
            for (int i = 0; i < proj.MindMaps.Count; ++i) {
                // Unlike databases, the mindmap Path is used as stored, with no extension added.
                if (!StructReader.ReadMindmap(directory + @"//maps//" + proj.MindMaps[i].Path, out proj.MindMaps[i].Arms)) {
                    MessageBox.Show("Die MindMap-Datei " + proj.MindMaps[i].Path + " ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //Loads documents
            for (int i = 0; i < proj.Documents.Count; ++i) {
                // Any exception from ReadAllText, such as a missing or locked file, is caught and
                // reported as a damaged RTF file; Content receives the raw file text.
                try {
                    proj.Documents[i].Content = File.ReadAllText(directory + @"//documents//" + proj.Documents[i].Path);
                }
                catch {
                    MessageBox.Show("Die RTF-Datei " + proj.Documents[i].Path + " ist beschädigt. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.\nDas Projekt kann nicht geöffnet werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            #endregion
            // Reached only after every ini, database, mindmap and document file has loaded.
            return true;
        }
    }
}
