/*
 * Lets the user edit a list of Database objects in a grid and hands the result to the project for
 * saving. Load fills one row per entry and only then subscribes the row handlers, which from then
 * on keep dbList in step with the grid, so that row i and dbList[i] describe the same database.
 * Name, comment and collation edits stay in the grid until closing. There they are validated and
 * copied back before a ProjectChange in ManagementDatabase save mode is raised. Per-row buttons
 * open a TableForm on cloned tables, whose closing handler writes them back, or the SQL generator
 * on the stored entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUANOTIA.project.Event;
using QUANOTIA.project;

namespace QUANOTIA.project
{
    /// <summary>
    /// Dialog over dbList. The position of each combo item doubles as a Database.Collation value:
    /// it is read with Items[(int)CollationTyp] on load and written with IndexOf on closing, so the
    /// item order must follow the enum order.
    /// </summary>
    public class DatabaseForm : ProjectEventForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView DatabaseDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn CollationColumn;
        private System.Windows.Forms.DataGridViewButtonColumn ButtonColumn;
        private System.Windows.Forms.DataGridViewButtonColumn GeneratorColumn;

        /// <summary>
        /// Must be set before the form loads, because Load enumerates it; the form edits the
        /// entries and the list in place, inserting and removing entries along with grid rows.
        /// </summary>
        public List<Database> dbList { get; set; }

        #region Constructor
        public DatabaseForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        #region DatabaseForm_Load
        private void DatabaseForm_Load(object sender, EventArgs e)
        {
            // Mono's grid creates its binding context only when a combo cell first edits, and that
            // rebinding removes the new row and clears the combo values; so it is made here first.
            BindingContext = new BindingContext();
            foreach (Database db in dbList)
            {
                // Cells follow the column order: name, comment, collation text, then the captions
                // of the two button cells; the combo value is the item text at the enum's index.
                DatabaseDataGridView.Rows.Add(db.Name, db.Comment, CollationColumn.Items[(int)db.CollationTyp].ToString(), "Bearbeiten", "Erstellen");
            }
            // Subscribed only after the initial rows are in, so loading the existing databases
            // does not insert duplicate entries into dbList, nor lose any of them.
            DatabaseDataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(DatabaseDataGridView_RowsAdded);
            DatabaseDataGridView.UserAddedRow += new DataGridViewRowEventHandler(DatabaseDataGridView_UserAddedRow);
            DatabaseDataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(DatabaseDataGridView_RowsRemoved);
            this.ProjectChange += new EventHandler<ProjectChangeEventArgs>(Project_Change);
        }
        #endregion

        #region DatabaseForm_FormClosing
        private void DatabaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rows.Count - 1 leaves out the trailing new row, which has no dbList entry. The first
            // empty or duplicate name stops the loop, after the rows above it were already copied
            // into dbList. Answering Yes cancels the close; answering No lets the form close
            // without copying the rest or raising the save.
            for (int i = 0; i < DatabaseDataGridView.Rows.Count - 1; i++)
            {
                if (DatabaseDataGridView.Rows[i].Cells[0].Value == null || DatabaseDataGridView.Rows[i].Cells[0].Value.ToString() == "")
                {
                    if (MessageBox.Show("Der eingegebene Name in der Zeile " + (i + 1) + " ist ungültig. Der Wert darf nicht leer sein.\nWollen Sie die Änderungen rückgängig machen?", "Ungültige Eingabe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                // Each name is compared, case-sensitively, only with the rows above it, so the
                // later of two equal names is reported; with names a, b, a the check fails at i =
                // 2, j = 0 and the message cites row 3.
                for (int j = 0; j < i; j++)
                {
                    if (DatabaseDataGridView.Rows[i].Cells[0].Value.ToString() == DatabaseDataGridView.Rows[j].Cells[0].Value.ToString() && i != j)
                    {
                        if (MessageBox.Show("Der eingegebene Name in der Zeile " + (i + 1) + " ist ungültig. Der Wert darf nicht mehrmals verwendet werden.\nWollen Sie die Änderungen rückgängig machen?", "Ungültige Eingabe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            e.Cancel = true;
                        }
                        return;
                    }
                }
                // Row i maps to dbList[i]. An empty comment cell is stored as an empty string, and
                // the collation is the position of the chosen item text among the combo items.
                dbList[i].Name = DatabaseDataGridView.Rows[i].Cells[0].Value.ToString();
                dbList[i].Comment = DatabaseDataGridView.Rows[i].Cells[1].Value == null ? "" : DatabaseDataGridView.Rows[i].Cells[1].Value.ToString();
                dbList[i].CollationTyp = (Database.Collation)CollationColumn.Items.IndexOf(DatabaseDataGridView.Rows[i].Cells[2].Value);
            }

            ProjectChangeEventArgs args = new ProjectChangeEventArgs();
            args.Refresh = false;
            args.SaveModus = ProjectSaveModus.ManagementDatabase;
            args.Data = dbList;
            // The form stays disabled until Project_Change re-enables it when the save reports
            // back.
            this.Enabled = false;
            OnProjectChange(args);
        }
        #endregion
        #region DatabaseDataGridView_CellContentClick
        private void DatabaseDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The trailing new row has no dbList entry, so its buttons do nothing; nor do the
            // headers, whose row index is -1.
            if (e.RowIndex >= 0 && DatabaseDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell && e.RowIndex != (DatabaseDataGridView.Rows.Count - 1))
            {
                if (e.ColumnIndex == 3)
                {// Tabellen bearbeiten
                    // The TableForm works on clones of this database's tables, so its edits reach
                    // dbList only through TableForm_Closing; the row index travels in Tag for that
                    // handler.
                    TableForm form = new TableForm();
                    form.Text = "Tabellen - Datenbank \"" + (DatabaseDataGridView.Rows[e.RowIndex].Cells[0].Value == null ? "" : DatabaseDataGridView.Rows[e.RowIndex].Cells[0].Value.ToString()) + "\"";
                    form.tList = new List<Table>();
                    foreach (Table t in dbList[e.RowIndex].Tables)
                    {
                        form.tList.Add(t.CloneObject());
                    }
                    form.Tag = e.RowIndex;
                    form.FormClosing += new FormClosingEventHandler(TableForm_Closing);
                    form.ShowDialog();
                }
                else if (e.ColumnIndex == 4)
                {// SQL-Generator öffnen
                    // The name checked is the grid cell, which may differ from
                    // dbList[e.RowIndex].Name, since names are copied into dbList only on closing.
                    if (DatabaseDataGridView.Rows[e.RowIndex].Cells[0].Value == null || DatabaseDataGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "")
                    {// falls noch kein gültiger Name vorhanden ist, wird der Generator nicht geöffnet
                        MessageBox.Show("Der eingegebene Name in der Zeile " + (e.RowIndex + 1) + " ist ungültig. Der Wert darf nicht leer sein.\nDie SQL-Generierung kann nicht ausgeführt werden!", "Ungültige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    SqlGeneratorForm form = new SqlGeneratorForm();
                    // The generator gets the stored entry itself, not a clone.
                    form.backupDatabase = dbList[e.RowIndex];
                    form.ShowDialog();
                    form.Dispose();
                }
            }
        }
        #endregion

        #region DatabaseDataGridView_RowsAdded
        /// <summary>
        /// Runs when a row is committed from the new row, called by the grid or by UserAddedRow;
        /// e.RowIndex is then the freshly appended new row, so the committed row is the one above.
        /// Example: with rows 0 and 1 plus new row 2, typing in row 2 adds new row 3; row 2 gets
        /// its defaults and a blank Database goes to dbList index 2.
        /// </summary>
        private void DatabaseDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DatabaseDataGridView.Rows[e.RowIndex - 1].Cells[2].Value = CollationColumn.Items[0].ToString(); // Wert für die Combobox in der Kodierung-Spalte vergeben
            DatabaseDataGridView.Rows[e.RowIndex - 1].Cells[3].Value = "Bearbeiten"; // Wert für die Button in der Tabellen-Spalte vergeben
            DatabaseDataGridView.Rows[e.RowIndex - 1].Cells[4].Value = "Erstellen"; // Wert für die Button in der SQL-Generierung-Spalte vergeben

            // latin1_bin pairs with item 0 set above, so for new rows the stored collation and the
            // shown text agree until closing reads the cell.
            dbList.Insert(e.RowIndex - 1, new Database() { CollationTyp = Database.Collation.latin1_bin, Name = "", Comment = "", Tables = new List<Table>() }); // Datenstruktur sicherstellen
        }
        #endregion

        #region DatabaseDataGridView_UserAddedRow
        private void DatabaseDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Mono's grid raises no RowsAdded for a row typed into the new row.
            if (dbList.Count < DatabaseDataGridView.Rows.Count - 1)
                DatabaseDataGridView_RowsAdded(sender, new DataGridViewRowsAddedEventArgs(DatabaseDataGridView.Rows.Count - 1, 1));
        }
        #endregion

        #region DatabaseDataGridView_RowsRemoved
        private void DatabaseDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Grid and list indices match, so the removed row's index names the entry to drop.
            dbList.RemoveAt(e.RowIndex); // Datenstruktur entfernen
        }
        #endregion

        /// <summary>
        /// Subscribed to this form's ProjectChange in Load. It undoes the disabling done before the
        /// save and reports an error when the returned args are not marked Handled.
        /// </summary>
        private void Project_Change(object sender, ProjectChangeEventArgs e)
        {
            this.Enabled = true;
            if (!e.Handled)
            {
                MessageBox.Show("Die Datenbanken konnten nicht gespeichert werden. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.", "Fehler beim Speichern der \"Webseiten-Datenbanken\"", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TableForm_Closing(object sender, FormClosingEventArgs e)
        {
            TableForm form = sender as TableForm;
            // Applies the same validation as the database form's closing to the TableForm's grid.
            // On an invalid name nothing is assigned back, so Yes keeps the TableForm open and No
            // closes it, dropping its table edits.
            for (int i = 0; i < form.TableDataGridView.Rows.Count - 1; i++)
            {
                if (form.TableDataGridView.Rows[i].Cells[0].Value == null || form.TableDataGridView.Rows[i].Cells[0].Value.ToString() == "")
                {
                    if (MessageBox.Show("Der eingegebene Name in der Zeile " + (i + 1) + " ist ungültig. Der Wert darf nicht leer sein.\nWollen Sie die Änderungen rückgängig machen?", "Ungültige Eingabe", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                for (int j = 0; j < i; j++)
                {
                    if (form.TableDataGridView.Rows[i].Cells[0].Value.ToString() == form.TableDataGridView.Rows[j].Cells[0].Value.ToString() && i != j)
                    {
                        if (MessageBox.Show("Der eingegebene Name in der Zeile " + (i + 1) + " ist ungültig. Der Wert darf nicht mehrmals verwendet werden.\nWollen Sie die Änderungen rückgängig machen?", "Ungültige Eingabe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            e.Cancel = true;
                        }
                        return;
                    }
                }
                // Only name and comment are copied into the cloned tables; tList[i] lines up with
                // grid row i.
                form.tList[i].Name = form.TableDataGridView.Rows[i].Cells[0].Value.ToString();
                form.tList[i].Comment = form.TableDataGridView.Rows[i].Cells[1].Value == null ? "" : form.TableDataGridView.Rows[i].Cells[1].Value.ToString();
            }
            // The whole cloned list replaces the database's tables; Tag holds the row index set
            // when the TableForm was opened.
            dbList[System.Convert.ToInt32(form.Tag)].Tables = form.tList;
        }
        #endregion

        #region Overwrite Methodes
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Column order fixes the cell indices the handlers use: 0 name, 1 comment, 2 collation, 3
        /// table button, 4 generator button.
        /// </summary>
        private void InitializeComponent()
        {
            this.DatabaseDataGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CollationColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.GeneratorColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // DatabaseDataGridView
            // 
            this.DatabaseDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DatabaseDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.CommentColumn,
            this.CollationColumn,
            this.ButtonColumn,
            this.GeneratorColumn});
            this.DatabaseDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatabaseDataGridView.Location = new System.Drawing.Point(0, 0);
            this.DatabaseDataGridView.MultiSelect = false;
            this.DatabaseDataGridView.Name = "DatabaseDataGridView";
            this.DatabaseDataGridView.RowTemplate.Height = 24;
            this.DatabaseDataGridView.Size = new System.Drawing.Size(832, 253);
            this.DatabaseDataGridView.TabIndex = 0;
            this.DatabaseDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatabaseDataGridView_CellContentClick);
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.Width = 125;
            // 
            // CommentColumn
            // 
            this.CommentColumn.HeaderText = "Kommentar";
            this.CommentColumn.Name = "CommentColumn";
            this.CommentColumn.Width = 200;
            // 
            // CollationColumn
            // 
            this.CollationColumn.FillWeight = 150F;
            this.CollationColumn.HeaderText = "Kodierung";
            this.CollationColumn.Items.AddRange(new object[] {
            "ISO-8859-1 Binär (Multisprache)",
            "ISO-8859-1 (Multisprache)",
            "ISO-8859-1 (Multisprache G/K)",
            "ISO-8859-1 (Deutsch Wörterbuch)",
            "ISO-8859-1 (Deutsch Telefonbuch)",
            "UTF-8 Binär (Multisprache)",
            "UTF-8 (Multisprache)",
            "UTF-8 (Deutsch Telefonbuch)",
            "UTF-16 Binär (Multisprache)",
            "UTF-16 (Multisprache)",
            "UTF-16 (Deutsch Telefonbuch)",
            "UTF-32 Binär (Multisprache)",
            "UTF-32 (Multisprache)",
            "UTF-32 (Deutsch Telefonbuch)"});
            this.CollationColumn.Name = "CollationColumn";
            this.CollationColumn.Width = 225;
            // 
            // ButtonColumn
            // 
            this.ButtonColumn.FillWeight = 125F;
            this.ButtonColumn.HeaderText = "Tabellen";
            this.ButtonColumn.Name = "ButtonColumn";
            this.ButtonColumn.Text = "Bearbeiten";
            // 
            // GeneratorColumn
            // 
            this.GeneratorColumn.FillWeight = 125F;
            this.GeneratorColumn.HeaderText = "SQL-Datei";
            this.GeneratorColumn.Name = "GeneratorColumn";
            // 
            // DatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 253);
            this.Controls.Add(this.DatabaseDataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datenbanken - Planung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseForm_FormClosing);
            this.Load += new System.EventHandler(this.DatabaseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
