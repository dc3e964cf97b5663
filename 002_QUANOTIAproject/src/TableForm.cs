/*
 * Lets the user edit a list of tables in a grid while keeping tList in step, row for row. Each
 * added grid row inserts an empty Table at its index, and each removed row removes the Table at
 * that index. tList must be set before the form loads, because loading fills the grid from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUANOTIA.project
{
    public class TableForm : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.DataGridView TableDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentColumn;

        public List<Table> tList { get; set; }

        #region Constructor
        public TableForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        #region TableForm_Load
        private void TableForm_Load(object sender, EventArgs e)
        {
            // Only the name and comment of each table are shown.
            foreach (Table t in tList)
            {
                TableDataGridView.Rows.Add(t.Name, t.Comment);
            }
            // Subscribed only after the initial rows are in, so loading the existing tables does
            // not insert duplicate entries into tList.
            TableDataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(TableDataGridView_RowsAdded);
            TableDataGridView.UserAddedRow += new DataGridViewRowEventHandler(TableDataGridView_UserAddedRow);
            TableDataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(TableDataGridView_RowsRemoved);
        }
        #endregion

        #region TableDataGridView_RowsAdded
        /// <summary>
        /// The new Table has an empty name and comment and its own Columns list, not a shared one.
        /// </summary>
        private void TableDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The row just committed is e.RowIndex - 1, as in DatabaseForm.
            tList.Insert(e.RowIndex - 1, new Table() { Name = "", Comment = "", Columns = new List<Column>() }); // Datenstruktur sicherstellen
        }
        #endregion

        #region TableDataGridView_UserAddedRow
        /// <summary>
        /// Rows.Count includes the blank new-row line, so Count - 1 is the number of data rows.
        /// With 3 tables and one row typed in, the grid has 5 rows and tList has 3, which is less
        /// than 4, so RowsAdded(4, 1) inserts at index 3.
        /// </summary>
        private void TableDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Mono's grid raises no RowsAdded for a row typed into the new row.
            if (tList.Count < TableDataGridView.Rows.Count - 1)
                TableDataGridView_RowsAdded(sender, new DataGridViewRowsAddedEventArgs(TableDataGridView.Rows.Count - 1, 1));
        }
        #endregion

        #region TableDataGridView_RowsRemoved
        /// <summary>
        /// Removes one entry at e.RowIndex, matching a single deleted row.
        /// </summary>
        private void TableDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            tList.RemoveAt(e.RowIndex); // Datenstruktur entfernen
        }
        #endregion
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
        private void InitializeComponent()
        {
            this.TableDataGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.TableDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // TableDataGridView
            // 
            this.TableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.CommentColumn});
            this.TableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableDataGridView.Location = new System.Drawing.Point(0, 0);
            this.TableDataGridView.MultiSelect = false;
            this.TableDataGridView.Name = "TableDataGridView";
            this.TableDataGridView.RowTemplate.Height = 24;
            this.TableDataGridView.Size = new System.Drawing.Size(432, 253);
            this.TableDataGridView.TabIndex = 0;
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
            this.CommentColumn.Width = 250;
            // 
            // TableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 253);
            this.Controls.Add(this.TableDataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tabellen - Planung";
            this.Load += new System.EventHandler(this.TableForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TableDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
