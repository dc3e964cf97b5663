/*
 * Lets the user edit user and password pairs in a two-column grid dialog. The VisibleChanged
 * handler copies upList into the grid each time the form is shown. The FormClosing handler copies
 * the grid back into upList. A caller therefore fills the list before showing the dialog and reads
 * the edited pairs from it once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUANOTIA.SubPrograms
{
	public class UserPasswordForm : Form
	{
		private IContainer components;

		private DataGridView UserPasswordDataGridView;

		private DataGridViewTextBoxColumn UserColumn;

		private DataGridViewTextBoxColumn PasswordColumn;

		/// <summary>
		/// Shown each time the form opens and filled again, as the same list object, when it closes.
		/// </summary>
		public List<UserPassword> upList = new List<UserPassword>();

		public UserPasswordForm()
		{
			InitializeComponent();
		}

		private void UserPasswordForm_VisibleChanged(object sender, EventArgs e)
		{
			// VisibleChanged also fires when the form is hidden, and only a showing reloads the
			// grid.
			if (!Visible)
			{
				return;
			}
			// Clearing first means rows from an earlier showing do not pile up when the same form
			// is shown again.
			UserPasswordDataGridView.Rows.Clear();
			foreach (UserPassword up in upList)
			{
				UserPasswordDataGridView.Rows.Add(up.Username, up.Password);
			}
		}

		private void UserPasswordForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			upList.Clear();
			// The grid's trailing new row is skipped, and so is every row without a user name.
			for (int i = 0; i < UserPasswordDataGridView.Rows.Count - 1; i++)
			{
				object user = UserPasswordDataGridView.Rows[i].Cells[0].Value;
				object password = UserPasswordDataGridView.Rows[i].Cells[1].Value;
				if (user != null && user.ToString() != "")
				{
					// A missing password becomes an empty string, so every stored pair holds two
					// non-null strings.
					upList.Add(new UserPassword { Username = user.ToString(), Password = (password == null ? "" : password.ToString()) });
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			UserPasswordDataGridView = new System.Windows.Forms.DataGridView();
			UserColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			PasswordColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)UserPasswordDataGridView).BeginInit();
			SuspendLayout();
			UserPasswordDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			UserPasswordDataGridView.Columns.AddRange(UserColumn, PasswordColumn);
			UserPasswordDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			UserPasswordDataGridView.Name = "UserPasswordDataGridView";
			UserPasswordDataGridView.TabIndex = 0;
			UserColumn.HeaderText = "Benutzer";
			UserColumn.Name = "UserColumn";
			UserColumn.Width = 175;
			PasswordColumn.HeaderText = "Passwort";
			PasswordColumn.Name = "PasswordColumn";
			PasswordColumn.Width = 175;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(432, 253);
			base.Controls.Add(UserPasswordDataGridView);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "UserPasswordForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Benutzer und Passwörter";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(UserPasswordForm_FormClosing);
			base.VisibleChanged += new System.EventHandler(UserPasswordForm_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)UserPasswordDataGridView).EndInit();
			ResumeLayout(false);
		}
	}
}
