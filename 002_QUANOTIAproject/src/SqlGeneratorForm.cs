/*
 * Shows the MySQL script for the Database set in backupDatabase and lets the user save it. On
 * load, GenerateScript turns the database, its tables and their columns into one text shown in a
 * read-only box. The Save button writes that text to a chosen .sql file in UTF-8. GenerateScript
 * is static and uses only its argument, so it works without the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace QUANOTIA.project
{
    public class SqlGeneratorForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox SqlTextBox;
        private System.Windows.Forms.Button SaveButton;

        /// <summary>
        /// Must be set before the form loads; its script is shown when it loads.
        /// </summary>
        public Database backupDatabase { get; set; }

        #region Constructor
        public SqlGeneratorForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void SqlGeneratorForm_Load(object sender, EventArgs e)
        {
            Text = "SQL-Generator - Datenbank \"" + backupDatabase.Name + "\"";
            SqlTextBox.Text = GenerateScript(backupDatabase);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The suggested file name is the database name plus .sql. Any write error is caught
            // and reported in a message box.
            SaveFileDialog dialog = new SaveFileDialog() { Filter = "SQL-Datei (*.sql)|*.sql", FileName = backupDatabase.Name + ".sql" };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(dialog.FileName, SqlTextBox.Text, Encoding.UTF8);
                }
                catch
                {
                    MessageBox.Show("Die SQL-Datei konnte nicht gespeichert werden.", "Fehler beim Speichern der SQL-Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Script
        /// <summary>
        /// Builds the MySQL script that creates the database with its tables.
        /// </summary>
        public static string GenerateScript(Database db)
        {
            // The character set is the collation name up to its first underscore, so
            // utf8_general_ci gives utf8. Every CollationTyp name therefore needs an underscore,
            // or Substring throws.
            string collation = db.CollationTyp.ToString();
            StringBuilder sql = new StringBuilder();
            sql.Append("-- " + db.Comment + "\r\n");
            sql.Append("CREATE DATABASE `" + db.Name + "` DEFAULT CHARACTER SET " + collation.Substring(0, collation.IndexOf('_')) + " COLLATE " + collation + ";\r\n");
            sql.Append("USE `" + db.Name + "`;\r\n");

            foreach (Table t in db.Tables)
            {
                List<string> lines = new List<string>();
                foreach (Column c in t.Columns)
                {
                    string line = "`" + c.Name + "` " + c.Type.ToString().ToUpper();
                    // Only types up to Float in enum order, plus Char and Varchar, get a length. A
                    // Length of 0 falls back to GetMaxLength, and Varchar with Length 50 prints
                    // VARCHAR(50).
                    if (c.Type <= Column.ColType.Float || c.Type == Column.ColType.Char || c.Type == Column.ColType.Varchar)
                        line += "(" + (c.Length == 0 ? Column.GetMaxLength(c.Type) : c.Length) + ")";
                    // At most one of BINARY, UNSIGNED or UNSIGNED ZEROFILL is printed.
                    // onUpdateTimestamp is added after the NULL clause instead.
                    if (c.Attribute == Column.ColAttribute.Binary) line += " BINARY";
                    else if (c.Attribute == Column.ColAttribute.Unsigned) line += " UNSIGNED";
                    else if (c.Attribute == Column.ColAttribute.Unsigned_Zerofill) line += " UNSIGNED ZEROFILL";
                    line += c.Null ? " NULL" : " NOT NULL";
                    if (c.Attribute == Column.ColAttribute.onUpdateTimestamp) line += " ON UPDATE CURRENT_TIMESTAMP";
                    if (c.AutoIncrement) line += " AUTO_INCREMENT";
                    lines.Add(line + " COMMENT " + Quote(c.Comment));
                }
                // A second pass puts every index line after all column lines. Primary prints as
                // PRIMARY KEY, and any other index value prints as its upper-cased name.
                foreach (Column c in t.Columns)
                {
                    if (c.Index != Column.ColIndex.None)
                        lines.Add((c.Index == Column.ColIndex.Primary ? "PRIMARY KEY" : c.Index.ToString().ToUpper()) + " (`" + c.Name + "`)");
                }
                // Entries are joined by a comma and CRLF with a two-space indent, matching the
                // CRLF line ends used in the rest of the script.
                sql.Append("\r\nCREATE TABLE `" + t.Name + "` (\r\n  " + string.Join(",\r\n  ", lines) + "\r\n) COMMENT=" + Quote(t.Comment) + ";\r\n");
            }
            return sql.ToString();
        }

        /// <summary>
        /// Makes a MySQL string literal, escaping backslashes and quotes.
        /// </summary>
        private static string Quote(string text)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again: it's becomes 'it\'s'. Null gives ''.
            return "'" + (text ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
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

        private void InitializeComponent()
        {
            this.SqlTextBox = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SqlTextBox
            // 
            this.SqlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SqlTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.SqlTextBox.Multiline = true;
            this.SqlTextBox.Name = "SqlTextBox";
            this.SqlTextBox.ReadOnly = true;
            this.SqlTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.SqlTextBox.WordWrap = false;
            this.SqlTextBox.TabIndex = 0;
            // 
            // SaveButton
            // 
            this.SaveButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(632, 30);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "Speichern";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // SqlGeneratorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.SqlTextBox);
            this.Controls.Add(this.SaveButton);
            this.MinimizeBox = false;
            this.Name = "SqlGeneratorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL-Generator";
            this.Load += new System.EventHandler(this.SqlGeneratorForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
