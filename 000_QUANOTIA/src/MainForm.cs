/*
 * Main window of the program: it holds the one open Project in a field and routes every menu
 * command through it. Creating or opening a project fills that field. ShowProject then renames the
 * window and enables the four menu items that need a project. Saving, the e-mail and database
 * dialogs and the notes window all read or write that same object. The e-mail and database dialogs
 * send their edits back through the ProjectChange event, and Project_Change stores and writes them
 * at once. WPF windows open only through RunWpf, and the editor shows any non-image file as text,
 * coloured by its extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using QUANOTIA.Editor.Syntax;
using QUANOTIA.icons;
using QUANOTIA.project;
using QUANOTIA.project.Event;
using QUANOTIA.project.IO;
using QUANOTIA.SubPrograms;

namespace QUANOTIA
{
    /// <summary>
    /// Hauptfenster: öffnet ein Projekt und jedes Fenster der Teile. WPF-Typen kommen nur in den
    /// Methoden vor, die WPF-Fenster öffnen, so dass das Fenster auch unter Mono läuft.
    /// </summary>
    public class MainForm : Form
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip MenuBar;
        private RichTextBox EditorBox;
        /// <summary>
        /// Holds the save, e-mail, database and notes items, filled by InitializeComponent.
        /// ShowProject enables them only while a project is open, because their handlers use
        /// project directly.
        /// </summary>
        private ToolStripMenuItem[] projectItems;

        /// <summary>
        /// Das geöffnete Projekt oder null.
        /// </summary>
        private Project project;

        #region Constructor
        /// <summary>
        /// InitializeComponent has to run before any ShowProject call, since ShowProject walks
        /// projectItems. OpenProject already shows its result, so the second ShowProject covers a
        /// start without arguments.
        /// </summary>
        public MainForm(string[] args)
        {
            InitializeComponent();
            if (args.Length > 0)
                OpenProject(args[0]);
            ShowProject();
        }
        #endregion

        #region Projekt
        /// <summary>
        /// Legt ein neues, leeres Projekt im Ordner an, benannt nach dem Ordner, und speichert es.
        /// </summary>
        public void NewProject(string folder)
        {
            // The project takes the last part of the folder path as its name, so a folder ending
            // in Shop gives the name Shop.
            project = new Project()
            {
                Name = new DirectoryInfo(folder).Name,
                Path = folder,
                WebPath = "",
                Manage = new Management() { Target = "", Content = "", Group = new TargetGroup() }
            };
            // If any file cannot be written, SaveProject has already shown its message. The
            // half-created project is then dropped, so nothing counts as open.
            if (!SaveProject())
                project = null;
            ShowProject();
        }

        /// <summary>
        /// Öffnet die .quanotia-Datei; schlägt das Laden fehl, ist kein Projekt geöffnet.
        /// </summary>
        public void OpenProject(string file)
        {
            // The field is cleared first, so a failed read, an exception in the loader or a false
            // result from LoadProject all leave no project open. Only exceptions show a message.
            project = null;
            try
            {
                string content = File.ReadAllText(file, Encoding.UTF8);
                Project proj;
                // The directory for the loader is taken from the full path, so a relative file
                // argument still gives an absolute project folder.
                if (ProjectLoader.LoadProject(ref content, Path.GetDirectoryName(Path.GetFullPath(file)), out proj))
                    project = proj;
            }
            catch
            {
                MessageBox.Show("Die Projekt-Datei " + file + " konnte nicht gelesen werden.", "Fehler beim Öffnen des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ShowProject();
        }

        /// <summary>
        /// Schreibt die .quanotia-Datei, alle Einstellungsdateien, die Tabellen jeder Datenbank und
        /// die Arme jeder Mind-Map.
        /// </summary>
        public bool SaveProject()
        {
            // Locals are used because every writer takes its data by ref. The target group gets
            // its own variable for the same reason.
            Project proj = project;
            TargetGroup group = proj.Manage.Group;
            string settings = Path.Combine(proj.Path, "settings");
            // CreateFolders runs first so the directories exist. The && chain stops at the first
            // writer that returns false and skips every later file.
            bool saved = CreateFolders()
                && ProjectStream.WriteProjectFile(ref proj)
                && IniWriter.WriteColors(Path.Combine(settings, "Colors.ini"), ref proj.Manage.Colors)
                && IniWriter.WriteDatabases(Path.Combine(settings, "Database.ini"), ref proj.Manage.Databases)
                && IniWriter.WriteDocuments(Path.Combine(settings, "Document.ini"), ref proj.Documents)
                && IniWriter.WriteEMails(Path.Combine(settings, "EMail.ini"), ref proj.Manage.EMails)
                && IniWriter.WriteMindmaps(Path.Combine(settings, "MindMap.ini"), ref proj.MindMaps)
                && IniWriter.WriteNotes(Path.Combine(settings, "Notes.ini"), ref proj.Notes)
                && IniWriter.WriteTargetGroup(Path.Combine(settings, "TargetGroup.ini"), ref group)
                && WriteDatabaseFiles();
            // Each map is written under maps/ using its own Path. Once saved is false, the &&
            // skips the remaining maps, so one message covers all failures.
            foreach (MindMap map in proj.MindMaps)
            {
                saved = saved && StructWriter.WriteMindmap(Path.Combine(proj.Path, "maps", map.Path), ref map.Arms);
            }
            if (!saved)
            {
                MessageBox.Show("Das Projekt konnte nicht vollständig gespeichert werden. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.", "Fehler beim Speichern des Projekts", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return saved;
        }

        private bool CreateFolders()
        {
            try
            {
                // Directory.CreateDirectory does nothing for a folder that already exists, so
                // repeated saves pass. Any exception becomes false.
                foreach (string folder in new string[] { "settings", "databases", "maps", "documents" })
                {
                    Directory.CreateDirectory(Path.Combine(project.Path, folder));
                }
                return true;
            }
            catch { return false; }
        }

        private bool WriteDatabaseFiles()
        {
            bool saved = true;
            // Writes one file per database into the databases folder, named after the database: a
            // database named shop gives databases/shop.db. After the first failure, no further
            // file is written.
            foreach (Database db in project.Manage.Databases)
            {
                saved = saved && StructWriter.WriteDatabase(Path.Combine(project.Path, "databases", db.Name + ".db"), ref db.Tables);
            }
            return saved;
        }

        /// <summary>
        /// Speichert, was MailForm und DatabaseForm beim Schließen melden.
        /// </summary>
        private void Project_Change(object sender, ProjectChangeEventArgs e)
        {
            // Only the e-mail and database modes are handled, and any other mode leaves e.Handled
            // unchanged. Handled tells the sending form whether the write succeeded.
            string settings = Path.Combine(project.Path, "settings");
            if (e.SaveModus == ProjectSaveModus.ManagementEMail)
            {
                // The list from the form is put into a new list before it becomes the project's
                // list.
                project.Manage.EMails = new List<EMail>((List<EMail>)e.Data);
                e.Handled = CreateFolders() && IniWriter.WriteEMails(Path.Combine(settings, "EMail.ini"), ref project.Manage.EMails);
            }
            else if (e.SaveModus == ProjectSaveModus.ManagementDatabase)
            {
                // A copy: Mono's grid empties the form's list when the form is disposed.
                project.Manage.Databases = new List<Database>((List<Database>)e.Data);
                e.Handled = CreateFolders() && IniWriter.WriteDatabases(Path.Combine(settings, "Database.ini"), ref project.Manage.Databases) && WriteDatabaseFiles();
            }
        }

        private void ShowProject()
        {
            // The title is QUANOTIA alone when no project is open, otherwise QUANOTIA - followed
            // by the project name.
            Text = "QUANOTIA" + (project == null ? "" : " - " + project.Name);
            foreach (ToolStripMenuItem item in projectItems)
            {
                item.Enabled = project != null;
            }
        }
        #endregion

        #region Menü
        private void NewMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog() { Description = "Ordner für das neue Projekt" };
            if (dialog.ShowDialog() == DialogResult.OK)
                NewProject(dialog.SelectedPath);
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = "QUANOTIA-Projekt (*.quanotia)|*.quanotia" };
            if (dialog.ShowDialog() == DialogResult.OK)
                OpenProject(dialog.FileName);
        }

        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void EMailMenuItem_Click(object sender, EventArgs e)
        {
            // Grid rows take the address, display name and person in that column order. The edited
            // list comes back through Project_Change.
            MailForm form = new MailForm();
            foreach (EMail mail in project.Manage.EMails)
            {
                form.MailDataGridView.Rows.Add(mail.Address, mail.Display, mail.Person);
            }
            form.ProjectChange += new EventHandler<ProjectChangeEventArgs>(Project_Change);
            form.ShowDialog(this);
        }

        private void DatabaseMenuItem_Click(object sender, EventArgs e)
        {
            // The form gets a new list of CloneObject results instead of the project's own list,
            // so its edits reach the project only through Project_Change.
            DatabaseForm form = new DatabaseForm() { dbList = project.Manage.Databases.ConvertAll(db => db.CloneObject()) };
            form.ProjectChange += new EventHandler<ProjectChangeEventArgs>(Project_Change);
            form.ShowDialog(this);
        }

        private void NotesMenuItem_Click(object sender, EventArgs e)
        {
            RunWpf(ShowNotes);
        }

        private void EditorOpenMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = "Alle Dateien (*.*)|*.*" };
            if (dialog.ShowDialog() == DialogResult.OK)
                OpenEditorFile(dialog.FileName);
        }

        /// <summary>
        /// Zeigt ein Bild im ImageViewer; jede andere Datei kommt mit Syntaxfarben in den Editor.
        /// </summary>
        public void OpenEditorFile(string file)
        {
            // Lower-casing makes the extension checks ignore case, so PHOTO.JPG counts as an
            // image.
            string extension = Path.GetExtension(file).ToLower();
            if (Array.IndexOf(new string[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" }, extension) != -1)
            {
                RunWpf(() => ShowImage(file));
                return;
            }
            // Images return before this line, so the editor keeps its previous text when an image
            // is opened.
            EditorBox.Text = File.ReadAllText(file);
            // Extensions not listed here stay as plain, uncoloured text. .htm, .html and .php all
            // use the HTML highlighter with a script highlighter attached.
            switch (extension)
            {
                case ".htm":
                case ".html":
                case ".php": new XmlHighlighter() { scriptHighlighter = new ScriptHighlighter() }.HighlightHtml(EditorBox); break;
                case ".xml": new XmlHighlighter().HighlightXml(EditorBox); break;
                case ".css": new StyleHighlighter().HighlightCss(EditorBox); break;
                case ".pl": new ScriptHighlighter().HighlightPerl(EditorBox); break;
                case ".js": new ScriptHighlighter().HighlightJavascript(EditorBox); break;
            }
            // Puts the caret at the start with nothing selected.
            EditorBox.Select(0, 0);
        }

        private void HtaccessMenuItem_Click(object sender, EventArgs e)
        {
            new HtaccessGeneratorForm().ShowDialog(this);
        }

        private void HslaMenuItem_Click(object sender, EventArgs e)
        {
            RunWpf(() => new HslaTransformatorWindow().ShowDialog());
        }

        private void CardsMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts in data/cards next to the assembly that holds CardLanguage.
            OpenFileDialog dialog = new OpenFileDialog() { Filter = "Karteikarten (*.bin)|*.bin", InitialDirectory = Path.Combine(Path.GetDirectoryName(typeof(QUANOTIA.Vocabulary.CardLanguage).Assembly.Location), "data", "cards") };
            if (dialog.ShowDialog() == DialogResult.OK)
                RunWpf(() => ShowCards(Path.GetFileNameWithoutExtension(dialog.FileName)));
        }
        #endregion

        #region WPF
        /// <summary>
        /// WPF gibt es nur unter Windows; anderswo meldet der Aufruf das, statt abzubrechen.
        /// </summary>
        private void RunWpf(Action open)
        {
            try
            {
                // The call goes through a delegate so that the methods naming WPF types are
                // compiled, and their assemblies loaded, inside this try. There a missing assembly
                // shows up as one of the caught exceptions.
                open();
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is TypeLoadException)
            {
                MessageBox.Show("Dieses Fenster benötigt WPF und läuft nur unter Windows.", "WPF nicht verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private static void ShowImage(string file)
        {
            new QUANOTIA.Editor.ImageViewer(file).ShowDialog();
        }

        private static void ShowCards(string name)
        {
            QUANOTIA.Vocabulary.CardViewer viewer = new QUANOTIA.Vocabulary.CardViewer();
            // When LoadData returns false, no icons are set and no window is shown.
            if (viewer.LoadData(name))
            {
                viewer.SoftImage.Source = SoftwareIcons.GetImageImageSource("Card");
                viewer.ButtonPrev.Source = SoftwareIcons.GetImageImageSource("Arrow_Left");
                viewer.ButtonNext.Source = SoftwareIcons.GetImageImageSource("Arrow_Right");
                viewer.ShowDialog();
            }
        }

        /// <summary>
        /// Zeigt die Notizen des Projekts; Verschieben und Größenänderung werden in die Notiz
        /// zurückgeschrieben, so dass Speichern sie behält.
        /// </summary>
        private void ShowNotes()
        {
            // Each note becomes a NoteControl placed on this one canvas. The canvas is also the
            // reference for mouse positions in the move and resize handlers.
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            foreach (Note note in project.Notes)
            {
                QUANOTIA.Editor.NoteControl control = new QUANOTIA.Editor.NoteControl()
                {
                    NoteHeader = note.Header,
                    NoteContent = note.Content,
                    NoteId = note.NoteId,
                    NotePriority = note.Priority,
                    NoteColor = note.NoteColor,
                    NoteDatetime = note.CreateDateTime
                };
                // Size comes from the stored corners: a note from (10, 20) to (210, 170) is 200
                // wide and 150 high, placed at left 10, top 20.
                control.NoteWidth = note.EndPosition.X - note.StartPosition.X;
                control.NoteHeight = note.EndPosition.Y - note.StartPosition.Y;
                System.Windows.Controls.Canvas.SetLeft(control, note.StartPosition.X);
                System.Windows.Controls.Canvas.SetTop(control, note.StartPosition.Y);
                control.NoteMove += (s, e) =>
                {
                    // The shift is the mouse position on the canvas minus the control's
                    // LastMovePoint, added to the current canvas position.
                    System.Windows.Vector offset = System.Windows.Input.Mouse.GetPosition(canvas) - control.LastMovePoint;
                    System.Windows.Controls.Canvas.SetLeft(control, System.Windows.Controls.Canvas.GetLeft(control) + offset.X);
                    System.Windows.Controls.Canvas.SetTop(control, System.Windows.Controls.Canvas.GetTop(control) + offset.Y);
                    StoreNote(control, note);
                };
                control.NoteResize += (s, e) =>
                {
                    System.Windows.Vector offset = System.Windows.Input.Mouse.GetPosition(canvas) - control.LastResizeMovePoint;
                    // The resize mode is tested by its name, so a mode whose name holds two edges,
                    // such as Bottom and Right, changes both.
                    string mode = e.Mode.ToString();
                    // Width and height are read before any change, so every edge works from the
                    // size the control had when the event arrived.
                    double width = control.Width, height = control.Height;
                    if (mode.Contains("Right")) control.NoteWidth = width + offset.X;
                    if (mode.Contains("Bottom")) control.NoteHeight = height + offset.Y;
                    if (mode.Contains("Left"))
                    {
                        control.NoteWidth = width - offset.X;
                        // Dragging the left edge moves the note by the old width minus the new
                        // Width, keeping the right edge in place. With width 200 and offset.X of
                        // -30, NoteWidth becomes 230, and if Width follows, the note moves 30 to
                        // the left.
                        System.Windows.Controls.Canvas.SetLeft(control, System.Windows.Controls.Canvas.GetLeft(control) + width - control.Width);
                    }
                    if (mode.Contains("Top"))
                    {
                        control.NoteHeight = height - offset.Y;
                        System.Windows.Controls.Canvas.SetTop(control, System.Windows.Controls.Canvas.GetTop(control) + height - control.Height);
                    }
                    StoreNote(control, note);
                };
                canvas.Children.Add(control);
            }
            // ShowDialog blocks until the notes window is closed.
            new System.Windows.Window() { Title = "Notizen - " + project.Name, Content = canvas, Width = 900, Height = 650 }.ShowDialog();
        }

        private static void StoreNote(QUANOTIA.Editor.NoteControl control, Note note)
        {
            // Canvas positions are doubles and the int casts cut them to whole pixels. The end
            // corner is the start plus the control's current Width and Height.
            double left = System.Windows.Controls.Canvas.GetLeft(control), top = System.Windows.Controls.Canvas.GetTop(control);
            note.StartPosition = new System.Drawing.Point((int)left, (int)top);
            note.EndPosition = new System.Drawing.Point((int)(left + control.Width), (int)(top + control.Height));
        }
        #endregion

        #region Overwrite Methodes
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStripMenuItem Item(string text, string image, string name, EventHandler click)
        {
            // Builds a menu item with the named icon from SoftwareIcons, the click handler and a
            // control name.
            return new ToolStripMenuItem(text, SoftwareIcons.GetImage(image), click) { Name = name };
        }

        /// <summary>
        /// The four items that need a project are kept in projectItems before the menus are built.
        /// EditorBox is added before MenuBar, so WinForms docks the menu to the top first and the
        /// editor fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStripMenuItem save = Item("Speichern", "Save", "SaveMenuItem", SaveMenuItem_Click);
            ToolStripMenuItem email = Item("E-Mail-Adressen", "E_Mail", "EMailMenuItem", EMailMenuItem_Click);
            ToolStripMenuItem database = Item("Datenbanken", "SQL", "DatabaseMenuItem", DatabaseMenuItem_Click);
            ToolStripMenuItem notes = Item("Notizen", "Notebook", "NotesMenuItem", NotesMenuItem_Click);
            this.projectItems = new ToolStripMenuItem[] { save, email, database, notes };
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Items.AddRange(new ToolStripItem[] {
            new ToolStripMenuItem("Projekt", null, new ToolStripItem[] {
                Item("Neu...", "New", "NewMenuItem", NewMenuItem_Click),
                Item("Öffnen...", "Open", "OpenMenuItem", OpenMenuItem_Click),
                save }),
            new ToolStripMenuItem("Planung", null, new ToolStripItem[] { email, database, notes }),
            new ToolStripMenuItem("Editor", null, new ToolStripItem[] {
                Item("Datei öffnen...", "Editor", "EditorOpenMenuItem", EditorOpenMenuItem_Click) }),
            new ToolStripMenuItem("Tools", null, new ToolStripItem[] {
                Item(".htaccess-Generator", "Access", "HtaccessMenuItem", HtaccessMenuItem_Click),
                Item("HSLA-Farben", "Color_HSV", "HslaMenuItem", HslaMenuItem_Click),
                Item("Karteikarten...", "Card", "CardsMenuItem", CardsMenuItem_Click) }) });
            // 
            // EditorBox
            // 
            this.EditorBox = new System.Windows.Forms.RichTextBox();
            this.EditorBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditorBox.Font = new System.Drawing.Font("Courier New", 10F);
            this.EditorBox.Name = "EditorBox";
            this.EditorBox.WordWrap = false;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.EditorBox);
            this.Controls.Add(this.MenuBar);
            this.MainMenuStrip = this.MenuBar;
            this.Icon = SoftwareIcons.GetIcon("Icon");
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QUANOTIA";
        }
        #endregion
    }
}
