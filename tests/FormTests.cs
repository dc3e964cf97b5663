/*
 * Drives the project's editing forms as a user would and checks what they hand back through the
 * ProjectChange event. Find reaches into a form's controls, and Type puts values into grid cells.
 * Listen records a copy of each ProjectChangeEventArgs and sets Handled; with Handled false, the
 * form reports a failed save in a message box. Modal answers the message boxes and child dialogs
 * that open while a call runs, and tests check its count of answered windows. The last test
 * compares the SQL script that SqlGeneratorForm writes for a database with two tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUANOTIA.project;
using QUANOTIA.project.Event;
using Xunit;

public class FormTests
{
    public static T Find<T>(Control form, string name) where T : Control
    {
        // Searches child controls at every depth and takes the first match; a name that is not
        // found throws at the index.
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Types a value into a cell as the user would, the grid's new row included.
    /// </summary>
    public static void Type(DataGridView grid, int row, int column, string text)
    {
        grid.CurrentCell = grid.Rows[row].Cells[column];
        // BeginEdit creates the editing control. Writing its text and marking the cell dirty lets
        // EndEdit commit the value as typed input. On the grid's new row, this adds a real row and
        // a fresh new row below it.
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        // Moving the current cell back to row 0 leaves the edited row before the next step.
        grid.CurrentCell = grid.Rows[0].Cells[0];
    }

    static List<ProjectChangeEventArgs> Listen(ProjectEventForm form, bool handled = true)
    {
        var seen = new List<ProjectChangeEventArgs>();
        // Copies the list as the start does: Mono's grid empties the form's list when it is disposed.
        form.ProjectChange += (s, e) => { e.Handled = handled; seen.Add(new ProjectChangeEventArgs { SaveModus = e.SaveModus, Data = new ArrayList((ICollection)e.Data) }); };
        return seen;
    }

    [Fact]
    public void MailFormHandsItsRowsToProjectChange()
    {
        var form = new MailForm();
        form.MailDataGridView.Rows.Add("a@b.de", "A", "Anna");
        var seen = Listen(form);
        form.Show();
        // After one added mail, row 1 is the new row. Typing there adds a second mail with only an
        // address, and its empty display and person give the two trailing spaces in the expected
        // text.
        Type(form.MailDataGridView, 1, 0, "c@d.de");
        form.Close();
        Assert.Equal(ProjectSaveModus.ManagementEMail, seen.Single().SaveModus);
        Assert.Equal("a@b.de A Anna|c@d.de  ", string.Join("|", ((ArrayList)seen[0].Data).Cast<EMail>().Select(m => m.Address + " " + m.Display + " " + m.Person)));
        Assert.True(form.Enabled);
    }

    [Fact]
    public void FailedSaveIsReported()
    {
        var form = new MailForm();
        Listen(form, false);
        form.Show();
        // With Handled false, closing shows one message box, which Modal closes with OK and
        // counts.
        Assert.Equal(1, Modal.Close(form.Close));
    }

    static DatabaseForm ShowDatabases(out List<ProjectChangeEventArgs> seen, params string[] names)
    {
        // Each comment is "K" plus the name, so an edited row is still recognised by its comment,
        // as blog2 keeps Kblog below.
        var form = new DatabaseForm { dbList = names.Select(n => new Database { Name = n, Comment = "K" + n, CollationTyp = Database.Collation.utf8_bin }).ToList() };
        seen = Listen(form);
        form.Show();
        return form;
    }

    [Fact]
    public void DatabaseFormShowsAndHandsBackEditedDatabases()
    {
        DatabaseForm form = ShowDatabases(out var seen, "shop", "blog", "alt");
        var grid = Find<DataGridView>(form, "DatabaseDataGridView");
        // Row 0 shows five cells in order: name, comment, the collation by its display text, and
        // two more text cells. Column 3 is the one that later opens the table form.
        Assert.Equal(new object[] { "shop", "Kshop", "UTF-8 Binär (Multisprache)", "Bearbeiten", "Erstellen" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        // With three databases, row 3 is the new row, so typing there adds neu. Removing row 2
        // then drops alt, which puts the new row back at index 3, where neu2 is typed.
        Type(grid, 3, 0, "neu");
        Type(grid, 1, 0, "blog2");
        grid.Rows.RemoveAt(2);
        Type(grid, 3, 0, "neu2");
        form.Close();
        var list = ((ArrayList)seen.Single().Data).Cast<Database>();
        Assert.Equal(ProjectSaveModus.ManagementDatabase, seen[0].SaveModus);
        // Added rows come back with an empty comment and latin1_bin. Edited rows keep their
        // comment and collation.
        Assert.Equal("shop Kshop utf8_bin|blog2 Kblog utf8_bin|neu  latin1_bin|neu2  latin1_bin", string.Join("|", list.Select(d => d.Name + " " + d.Comment + " " + d.CollationTyp)));
    }

    [Fact]
    public void ChosenCollationIsHandedBack()
    {
        var form = new DatabaseForm { dbList = new List<Database> { new Database { Name = "shop", Comment = "", CollationTyp = Database.Collation.utf8_bin } } };
        var seen = Listen(form);
        // ShowDialog blocks in its own modal loop, so the grid is edited inside the answer
        // callback. Setting DialogResult to OK closes the dialog.
        Modal.Answer(() => form.ShowDialog(), f =>
        {
            var grid = Find<DataGridView>(f, "DatabaseDataGridView");
            grid.CurrentCell = grid.Rows[0].Cells[2];
            grid.BeginEdit(true);
            ((ComboBox)grid.EditingControl).SelectedItem = "UTF-8 (Deutsch Telefonbuch)";
            grid.EndEdit();
            f.DialogResult = DialogResult.OK;
            return true;
        });
        Assert.Equal(Database.Collation.utf8_german2_ci, ((ArrayList)seen.Single().Data).Cast<Database>().Single().CollationTyp);
    }

    [Theory]
    [InlineData("", DialogResult.Yes, false)]
    [InlineData("shop", DialogResult.Yes, false)]
    [InlineData("shop", DialogResult.No, true)]
    public void InvalidNameStopsTheSave(string name, DialogResult answer, bool closed)
    {
        // Row 1 holds blog, so the cases are an empty name and a second shop. Each shows one
        // message box: Yes keeps the form open, No lets it close, and neither hands anything back.
        DatabaseForm form = ShowDatabases(out var seen, "shop", "blog");
        Type(Find<DataGridView>(form, "DatabaseDataGridView"), 1, 0, name);
        Assert.Equal(1, Modal.Close(form.Close, answer));
        Assert.Empty(seen);
        Assert.Equal(closed, !form.Visible);
        // After a Yes answer the form can still be open, so it is disposed here.
        form.Dispose();
    }

    [Fact]
    public void TableFormEditsTheTablesOfItsDatabase()
    {
        DatabaseForm form = ShowDatabases(out var seen, "shop");
        form.dbList[0].Tables.Add(new Table { Name = "users", Comment = "" });
        form.dbList[0].Tables.Add(new Table { Name = "log", Comment = "" });
        // The cell click handler is private, so it is found by reflection and called with the
        // event args a click would give.
        var click = typeof(DatabaseForm).GetMethod("DatabaseDataGridView_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
        // A click on a header's text, as .NET raises it: row -1 opens nothing.
        click.Invoke(form, new object[] { null, new DataGridViewCellEventArgs(3, -1) });
        // In the table dialog, row 2 is the new row after users and log, so orders is added. Users
        // gets the comment Kunden, and removing row 1 drops log, which leaves users and orders.
        Modal.Answer(() => click.Invoke(form, new object[] { null, new DataGridViewCellEventArgs(3, 0) }), f =>
        {
            var tables = (TableForm)f;
            Assert.Equal("users|log", string.Join("|", tables.tList.ConvertAll(t => t.Name)));
            Type(tables.TableDataGridView, 2, 0, "orders");
            Type(tables.TableDataGridView, 0, 1, "Kunden");
            tables.TableDataGridView.Rows.RemoveAt(1);
            tables.DialogResult = DialogResult.OK;
            return true;
        });
        form.Close();
        // The tables edited in the child dialog come back inside the database that is handed over
        // when the main form closes.
        Assert.Equal("users Kunden|orders ", string.Join("|", ((Database)((ArrayList)seen.Single().Data)[0]).Tables.ConvertAll(t => t.Name + " " + t.Comment)));
    }

    [Fact]
    public void SqlScriptCreatesTheDatabaseAndItsTables()
    {
        var shop = new Database { Name = "shop", Comment = "Der 'Laden'", CollationTyp = Database.Collation.utf8_german2_ci };
        var users = new Table { Name = "users", Comment = "Kunden" };
        users.Columns.Add(new Column { Name = "id", Comment = "", Type = Column.ColType.Int, Attribute = Column.ColAttribute.Unsigned, Index = Column.ColIndex.Primary, AutoIncrement = true });
        users.Columns.Add(new Column { Name = "mail", Comment = "E-Mail", Type = Column.ColType.Varchar, Length = 80, Index = Column.ColIndex.Unique, Null = true });
        users.Columns.Add(new Column { Name = "info", Comment = "it's", Type = Column.ColType.Text, Index = Column.ColIndex.Fulltext });
        var log = new Table { Name = "log", Comment = "" };
        log.Columns.Add(new Column { Name = "at", Comment = "", Type = Column.ColType.Timestamp, Attribute = Column.ColAttribute.onUpdateTimestamp, Index = Column.ColIndex.Index });
        log.Columns.Add(new Column { Name = "code", Comment = "", Type = Column.ColType.Char, Length = 2, Attribute = Column.ColAttribute.Binary });
        log.Columns.Add(new Column { Name = "n", Comment = "", Type = Column.ColType.TinyInt, Attribute = Column.ColAttribute.Unsigned_Zerofill });
        shop.Tables.Add(users);
        shop.Tables.Add(log);

        var form = new SqlGeneratorForm { backupDatabase = shop };
        form.Show();
        // Lines are joined with CRLF, and the script ends with an empty line. The quote in a
        // column comment is escaped with a backslash, while the database comment line is not
        // escaped. Keys follow the columns in column order. INT and TINYINT get lengths 11 and 4
        // although those columns set none. Only the last entry before the closing parenthesis has
        // no comma.
        Assert.Equal(string.Join("\r\n",
            "-- Der 'Laden'",
            "CREATE DATABASE `shop` DEFAULT CHARACTER SET utf8 COLLATE utf8_german2_ci;",
            "USE `shop`;",
            "",
            "CREATE TABLE `users` (",
            "  `id` INT(11) UNSIGNED NOT NULL AUTO_INCREMENT COMMENT '',",
            "  `mail` VARCHAR(80) NULL COMMENT 'E-Mail',",
            "  `info` TEXT NOT NULL COMMENT 'it\\'s',",
            "  PRIMARY KEY (`id`),",
            "  UNIQUE (`mail`),",
            "  FULLTEXT (`info`)",
            ") COMMENT='Kunden';",
            "",
            "CREATE TABLE `log` (",
            "  `at` TIMESTAMP NOT NULL ON UPDATE CURRENT_TIMESTAMP COMMENT '',",
            "  `code` CHAR(2) BINARY NOT NULL COMMENT '',",
            "  `n` TINYINT(4) UNSIGNED ZEROFILL NOT NULL COMMENT '',",
            "  INDEX (`at`)",
            ") COMMENT='';",
            ""), Find<TextBox>(form, "SqlTextBox").Text);
        // The script box is only for reading.
        Assert.True(Find<TextBox>(form, "SqlTextBox").ReadOnly);
        form.Close();
    }
}
