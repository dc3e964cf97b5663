/*
 * Runs MainForm end to end. It opens a project given as a program argument, edits its mails and
 * databases through the menu, and checks that closing the main form saved them. It also creates a
 * new project, refuses a damaged one, and loads a CSS file into the editor box with colouring.
 * Item finds a menu entry by walking the drop-down items of the top menus.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUANOTIA;
using QUANOTIA.project;
using Xunit;

public class StartTests
{
    static ToolStripMenuItem Item(Form form, string name)
    {
        // Mono's Items.Find does not search the drop-down items.
        return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripMenuItem>()).Single(item => item.Name == name);
    }

    [Fact]
    public void ProjectFromTheArgumentIsOpenedAndItsFormsAreSaved()
    {
        string dir = ProjectTests.NewFolder();
        ProjectTests.WriteSample(dir);
        var form = new MainForm(new[] { Path.Combine(dir, "Muster.quanotia") });
        form.Show();
        Assert.Equal("QUANOTIA - Muster", form.Text);
        Assert.True(Item(form, "DatabaseMenuItem").Enabled);

        Modal.Answer(Item(form, "EMailMenuItem").PerformClick, f =>
        {
            var grid = ((MailForm)f).MailDataGridView;
            Assert.Equal("c@d.de", grid.Rows[1].Cells[0].Value);
            grid.Rows.RemoveAt(0);
            FormTests.Type(grid, 1, 0, "neu@e.de");
            f.DialogResult = DialogResult.OK;
            return true;
        });
        Modal.Answer(Item(form, "DatabaseMenuItem").PerformClick, f =>
        {
            var grid = FormTests.Find<DataGridView>(f, "DatabaseDataGridView");
            // Row 0 renames shop to laden, and row 2 is the new row after the two databases. The
            // renamed database keeps its tables, as the users check below shows.
            FormTests.Type(grid, 0, 0, "laden");
            FormTests.Type(grid, 2, 0, "neu");
            f.DialogResult = DialogResult.OK;
            return true;
        });
        // Closing the main form writes the project to disk, where Load reads it back.
        form.Close();

        Project p = ProjectTests.Load(dir, "Muster");
        Assert.Equal("c@d.de|neu@e.de", string.Join("|", p.Manage.EMails.Select(m => m.Address)));
        Assert.Equal("laden 2|blog 0|neu 0", string.Join("|", p.Manage.Databases.Select(d => d.Name + " " + d.Tables.Count)));
        Assert.Equal("users", p.Manage.Databases[0].Tables[0].Name);
    }

    [Fact]
    public void NewProjectOpensAgainAndDamagedOneStaysClosed()
    {
        string dir = Path.Combine(ProjectTests.NewFolder(), "Neu");
        Directory.CreateDirectory(dir);
        var form = new MainForm(new string[0]);
        Assert.False(Item(form, "SaveMenuItem").Enabled);
        // The new project takes its folder's name, Neu, and is written so that it loads at once.
        form.NewProject(dir);
        Assert.Equal("QUANOTIA - Neu", form.Text);
        Project p = ProjectTests.Load(dir, "Neu");
        Assert.Equal(new object[] { "Neu", "", "", 0, 0 }, new object[] { p.Name, p.Manage.Target, p.Manage.Content, p.Manage.Databases.Count, p.Notes.Count });

        // Eleven bad lines in Notes.ini make the reopen fail with one message box, reset the title
        // to plain QUANOTIA and disable the project menus.
        File.WriteAllLines(Path.Combine(dir, "settings", "Notes.ini"), Enumerable.Repeat("kaputt", 11));
        Assert.Equal(1, Modal.Close(() => form.OpenProject(Path.Combine(dir, "Neu.quanotia"))));
        Assert.Equal("QUANOTIA", form.Text);
        Assert.False(Item(form, "EMailMenuItem").Enabled);
    }

    [Fact]
    public void EditorBoxColoursAFileByItsExtension()
    {
        string file = Path.Combine(ProjectTests.NewFolder(), "seite.css");
        File.WriteAllText(file, "#kopf { color: red; }");
        var form = new MainForm(new string[0]);
        form.OpenEditorFile(file);
        var box = FormTests.Find<RichTextBox>(form, "EditorBox");
        Assert.Equal("#kopf { color: red; }", box.Text);
        box.Select(0, 1);
        // This is the colour the CSS test expects for an id selector, with full alpha, so the .css
        // extension chose the CSS highlighter.
        Assert.Equal(unchecked((int)0xFF339933), box.SelectionColor.ToArgb());
    }
}
