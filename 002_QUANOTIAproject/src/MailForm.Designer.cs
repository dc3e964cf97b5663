namespace QUANOTIA.project
{
    partial class MailForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.MailDataGridView = new System.Windows.Forms.DataGridView();
            this.AdressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PersonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MailDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MailDataGridView
            // 
            this.MailDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MailDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AdressColumn,
            this.DisplayColumn,
            this.PersonColumn});
            this.MailDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailDataGridView.Location = new System.Drawing.Point(0, 0);
            this.MailDataGridView.Name = "MailDataGridView";
            this.MailDataGridView.RowTemplate.Height = 24;
            this.MailDataGridView.Size = new System.Drawing.Size(682, 253);
            this.MailDataGridView.TabIndex = 0;
            // 
            // AdressColumn
            // 
            this.AdressColumn.HeaderText = "Adresse";
            this.AdressColumn.Name = "AdressColumn";
            this.AdressColumn.Width = 205;
            // 
            // DisplayColumn
            // 
            this.DisplayColumn.HeaderText = "Anzeige-Name";
            this.DisplayColumn.Name = "DisplayColumn";
            this.DisplayColumn.Width = 205;
            // 
            // PersonColumn
            // 
            this.PersonColumn.HeaderText = "zuständige Person";
            this.PersonColumn.Name = "PersonColumn";
            this.PersonColumn.Width = 205;
            // 
            // MailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 253);
            this.Controls.Add(this.MailDataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Mail-Adressen - Planung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MailForm_FormClosing);
            this.Load += new System.EventHandler(this.MailForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MailDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView MailDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisplayColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PersonColumn;

    }
}
