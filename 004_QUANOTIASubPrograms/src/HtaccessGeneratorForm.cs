/*
 * Builds an Apache .htaccess file, and optionally a matching .htpasswd, from the settings in a
 * fixed-size Windows Forms window. InitializeComponent creates the controls and wires the click
 * and checkbox events. The auth checkbox switches the credential controls on and off. The user
 * list is shared with the UserPasswordForm dialog. StartButton_Click checks the output folder and
 * asks before overwriting either file. It then collects lines section by section, hashes each
 * password for the chosen auth type and writes both files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace QUANOTIA.SubPrograms
{
	public class HtaccessGeneratorForm : Form
	{
		private IContainer components;
		private GroupBox Block400;

		private TextBox Block400Value;

		private RadioButton Block400Text;

		private RadioButton Block400Url;

		private GroupBox Block401;

		private TextBox Block401Value;

		private RadioButton Block401Text;

		private RadioButton Block401Url;

		private GroupBox Block403;

		private TextBox Block403Value;

		private RadioButton Block403Text;

		private RadioButton Block403Url;

		private GroupBox Block404;

		private TextBox Block404Value;

		private RadioButton Block404Text;

		private RadioButton Block404Url;

		private GroupBox Block500;

		private TextBox Block500Value;

		private RadioButton Block500Text;

		private RadioButton Block500Url;

		private GroupBox Block503;

		private TextBox Block503Value;

		private RadioButton Block503Text;

		private RadioButton Block503Url;

		private GroupBox BlockForbidden;

		private TextBox BlockForbiddenValue;

		private GroupBox BlockCgi;

		private RadioButton BlockCgiNoChange;

		private RadioButton BlockCgiForbidden;

		private RadioButton BlockCgiAllow;

		private GroupBox BlockView;

		private RadioButton BlockViewNoChange;

		private RadioButton BlockViewNoView;

		private RadioButton BlockViewView;

		private GroupBox BlockCoding;

		private Label BlockCodingTyp;

		private RadioButton BlockCodingTypDigest;

		private RadioButton BlockCodingTypBasic;

		private TextBox BlockCodingNameValue;

		private Label BlockCodingName;

		private Label BlockCodingPath;

		private TextBox BlockCodingPathValue;

		private Button BlockCodingUserPassword;

		private Label OutputFolder;

		private TextBox OutputFolderValue;

		private CheckBox BlockCodingUse;

		private Button OutputFolderButton;

		private Button StartButton;

		private FolderBrowserDialog BrowseOutputDialog;

		/// <summary>
		/// One dialog instance is reused for every click, so whatever it holds stays between
		/// openings.
		/// </summary>
		private UserPasswordForm upForm = new UserPasswordForm();

		/// <summary>
		/// Read by StartButton_Click to produce one .htpasswd line per entry.
		/// </summary>
		private List<UserPassword> upList = new List<UserPassword>();

		public HtaccessGeneratorForm()
		{
			InitializeComponent();
			// Hands this form's upList to the dialog, so entries made there are what the generator
			// later hashes.
			upForm.upList = upList;
		}

		/// <summary>
		/// The credential controls start disabled in InitializeComponent and follow the checkbox
		/// from then on; the type label is left untouched.
		/// </summary>
		private void BlockCodingUse_CheckedChanged(object sender, EventArgs e)
		{
			BlockCodingTypBasic.Enabled = BlockCodingUse.Checked;
			BlockCodingTypDigest.Enabled = BlockCodingUse.Checked;
			BlockCodingNameValue.Enabled = BlockCodingUse.Checked;
			BlockCodingPathValue.Enabled = BlockCodingUse.Checked;
			BlockCodingUserPassword.Enabled = BlockCodingUse.Checked;
		}

		private void BlockCodingUserPassword_Click(object sender, EventArgs e)
		{
			upForm.ShowDialog();
		}

		private void OutputFolderButton_Click(object sender, EventArgs e)
		{
			if (BrowseOutputDialog.ShowDialog() == DialogResult.OK)
			{
				OutputFolderValue.Text = BrowseOutputDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Each error box with text yields one ErrorDocument line. URL mode writes the value bare
		/// ("ErrorDocument 404 /err.html"); text mode wraps it in quotes ("ErrorDocument 404 \"Not
		/// here\"").
		/// </summary>
		private void StartButton_Click(object sender, EventArgs e)
		{
			List<string> htaccess = new List<string>();
			List<string> htpasswd = new List<string>();
			if (!Directory.Exists(OutputFolderValue.Text))
			{
				MessageBox.Show("Der angegebene Ordner existiert nicht!\nBitte geben Sie einen gültigen Ordner an.", "Ordner ungültig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// The No button is the default, so pressing Enter keeps an existing file and stops.
			if (File.Exists(OutputFolderValue.Text + "//.htaccess") && MessageBox.Show("Die Datei .htaccess im Zielverzeichnis existiert bereits. Wollen Sie die Datei überschreiben?", "Datei bereits vorhanden", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
			bool writeHtpasswd = true;
			// Only asked when auth is on. Cancel stops everything, while No still writes .htaccess
			// but leaves the old .htpasswd in place.
			if (File.Exists(OutputFolderValue.Text + "//.htpasswd") && BlockCodingUse.Checked)
			{
				DialogResult dialogResult = MessageBox.Show("Die Datei .htpasswd im Zielverzeichnis existiert bereits. Wollen Sie die Datei überschreiben?", "Datei bereits vorhanden", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (dialogResult == DialogResult.No)
				{
					writeHtpasswd = false;
				}
			}
			if (Block400Value.Text != "")
			{
				htaccess.Add("ErrorDocument 400 " + (Block400Text.Checked ? "\"" : "") + Block400Value.Text + (Block400Text.Checked ? "\"" : ""));
			}
			if (Block401Value.Text != "")
			{
				htaccess.Add("ErrorDocument 401 " + (Block401Text.Checked ? "\"" : "") + Block401Value.Text + (Block401Text.Checked ? "\"" : ""));
			}
			if (Block403Value.Text != "")
			{
				htaccess.Add("ErrorDocument 403 " + (Block403Text.Checked ? "\"" : "") + Block403Value.Text + (Block403Text.Checked ? "\"" : ""));
			}
			if (Block404Value.Text != "")
			{
				htaccess.Add("ErrorDocument 404 " + (Block404Text.Checked ? "\"" : "") + Block404Value.Text + (Block404Text.Checked ? "\"" : ""));
			}
			if (Block500Value.Text != "")
			{
				htaccess.Add("ErrorDocument 500 " + (Block500Text.Checked ? "\"" : "") + Block500Value.Text + (Block500Text.Checked ? "\"" : ""));
			}
			if (Block503Value.Text != "")
			{
				htaccess.Add("ErrorDocument 503 " + (Block503Text.Checked ? "\"" : "") + Block503Value.Text + (Block503Text.Checked ? "\"" : ""));
			}
			// Each section ends with a blank separator only if it added lines, so an empty section
			// leaves no stray blank lines.
			if (htaccess.Count != 0)
			{
				htaccess.Add("");
			}
			// The count before the section is kept so the code after it can tell whether anything
			// was added.
			int denyStart = htaccess.Count;
			if (BlockForbiddenValue.Text.Length != 0)
			{
				htaccess.Add("Order allow,deny");
				htaccess.Add("Allow from all");
				// Blank lines in the textbox are skipped. With "Order allow,deny" the Deny lines
				// are evaluated last and override "Allow from all" for the listed hosts.
				foreach (string host in BlockForbiddenValue.Lines)
				{
					if (host.Trim().Length != 0)
					{
						htaccess.Add("Deny from " + host);
					}
				}
			}
			if (htaccess.Count != denyStart)
			{
				htaccess.Add("");
			}
			int optionsStart = htaccess.Count;
			// Two radio groups merge into one Options line. For example, CGI forbidden with
			// listing shown gives "Options -ExecCGI +Indexes".
			if (!BlockCgiNoChange.Checked || !BlockViewNoChange.Checked)
			{
				htaccess.Add("Options " + (BlockCgiAllow.Checked ? "+ExecCGI" : (BlockCgiForbidden.Checked ? "-ExecCGI" : "")) + (BlockViewView.Checked ? " +Indexes" : (BlockViewNoView.Checked ? " -Indexes" : " ")));
			}
			if (htaccess.Count != optionsStart)
			{
				htaccess.Add("");
			}
			int authStart = htaccess.Count;
			if (BlockCodingUse.Checked)
			{
				htaccess.Add("AuthType " + (BlockCodingTypBasic.Checked ? "Basic" : "Digest"));
				htaccess.Add("AuthName \"" + BlockCodingNameValue.Text + "\"");
				// A separator is added only when the path lacks one: "/var/auth" becomes
				// "/var/auth/.htpasswd", while "C:\auth\" gets ".htpasswd" appended directly.
				htaccess.Add("AuthUserFile " + BlockCodingPathValue.Text + (BlockCodingPathValue.Text.EndsWith("/") || BlockCodingPathValue.Text.EndsWith("\\") ? "" : "/") + ".htpasswd");
				htaccess.Add("require valid-user");
			}
			if (htaccess.Count != authStart)
			{
				htaccess.Add("");
			}
			// The list can only be empty here if every section was skipped, because separators are
			// added only after content.
			if (htaccess.Count == 0)
			{
				MessageBox.Show("Sie haben keine Einstellungen vorgenommen!\nDas Generieren einer .htaccess ist somit nicht notwendig.", "Vorgang beendet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// The header lines are inserted at index 0 in reverse order so they come out in
			// reading order above a blank line.
			htaccess.Insert(0, "");
			htaccess.Insert(0, "# Webseiten-Verwaltungs-Programm");
			htaccess.Insert(0, "# generierte Datei durch das");
			htaccess.Add("# End of File");
			if (BlockCodingUse.Checked)
			{
				htaccess.Add("# Please also refer to the file .htpasswd");
			}
			// Basic entries are "user:{SHA}" plus the Base64 of the SHA-1 of the UTF-8 password.
			// Digest entries use lowercase hex with the dashes removed.
			if (BlockCodingUse.Checked)
			{
				SHA1 sha = SHA1.Create();
				MD5 md5 = MD5.Create();
				try
				{
					foreach (UserPassword up in upList)
					{
						// Digest needs the htdigest form: user:realm:MD5(user:realm:password), the realm being the AuthName.
						htpasswd.Add(BlockCodingTypBasic.Checked ? up.Username + ":{SHA}" + Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(up.Password)))
							: up.Username + ":" + BlockCodingNameValue.Text + ":" + BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(up.Username + ":" + BlockCodingNameValue.Text + ":" + up.Password))).Replace("-", "").ToLower());
					}
				}
				finally
				{
					if (sha != null)
					{
						sha.Dispose();
					}
					md5.Dispose();
				}
			}
			// Any exception from either write ends in the same message. If only the second write
			// fails, the new .htaccess is already on disk.
			try
			{
				File.WriteAllLines(OutputFolderValue.Text + "//.htaccess", htaccess.ToArray());
				// An empty user list means no .htpasswd is written, even when auth is on.
				if (writeHtpasswd && htpasswd.Count != 0)
				{
					File.WriteAllLines(OutputFolderValue.Text + "//.htpasswd", htpasswd.ToArray());
				}
			}
			catch
			{
				MessageBox.Show("Beim Schreibvorgang der generierten Datei(en) ist ein Fehler aufgetreten. Bitte prüfen Sie Ihr Dateisystem und versuchen Sie es erneut.", "Dateizugriff fehlerhaft", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			MessageBox.Show("Der Vorgang wurde erfolgreich abgeschlossen!", "Vorgang beendet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Releases the designer container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the initial state the handlers rely on: URL mode, "keine Änderung" and Basic are
		/// pre-checked, and the credential controls start disabled until BlockCodingUse is ticked.
		/// </summary>
		private void InitializeComponent()
		{
			Block400 = new System.Windows.Forms.GroupBox();
			Block400Url = new System.Windows.Forms.RadioButton();
			Block400Text = new System.Windows.Forms.RadioButton();
			Block400Value = new System.Windows.Forms.TextBox();
			Block401 = new System.Windows.Forms.GroupBox();
			Block401Value = new System.Windows.Forms.TextBox();
			Block401Text = new System.Windows.Forms.RadioButton();
			Block401Url = new System.Windows.Forms.RadioButton();
			Block403 = new System.Windows.Forms.GroupBox();
			Block403Value = new System.Windows.Forms.TextBox();
			Block403Text = new System.Windows.Forms.RadioButton();
			Block403Url = new System.Windows.Forms.RadioButton();
			Block404 = new System.Windows.Forms.GroupBox();
			Block404Value = new System.Windows.Forms.TextBox();
			Block404Text = new System.Windows.Forms.RadioButton();
			Block404Url = new System.Windows.Forms.RadioButton();
			Block500 = new System.Windows.Forms.GroupBox();
			Block500Value = new System.Windows.Forms.TextBox();
			Block500Text = new System.Windows.Forms.RadioButton();
			Block500Url = new System.Windows.Forms.RadioButton();
			Block503 = new System.Windows.Forms.GroupBox();
			Block503Value = new System.Windows.Forms.TextBox();
			Block503Text = new System.Windows.Forms.RadioButton();
			Block503Url = new System.Windows.Forms.RadioButton();
			BlockForbidden = new System.Windows.Forms.GroupBox();
			BlockForbiddenValue = new System.Windows.Forms.TextBox();
			BlockCgi = new System.Windows.Forms.GroupBox();
			BlockCgiAllow = new System.Windows.Forms.RadioButton();
			BlockCgiForbidden = new System.Windows.Forms.RadioButton();
			BlockCgiNoChange = new System.Windows.Forms.RadioButton();
			BlockView = new System.Windows.Forms.GroupBox();
			BlockViewNoChange = new System.Windows.Forms.RadioButton();
			BlockViewNoView = new System.Windows.Forms.RadioButton();
			BlockViewView = new System.Windows.Forms.RadioButton();
			BlockCoding = new System.Windows.Forms.GroupBox();
			BlockCodingTypBasic = new System.Windows.Forms.RadioButton();
			BlockCodingTypDigest = new System.Windows.Forms.RadioButton();
			BlockCodingTyp = new System.Windows.Forms.Label();
			BlockCodingName = new System.Windows.Forms.Label();
			BlockCodingNameValue = new System.Windows.Forms.TextBox();
			BlockCodingPath = new System.Windows.Forms.Label();
			BlockCodingPathValue = new System.Windows.Forms.TextBox();
			BlockCodingUserPassword = new System.Windows.Forms.Button();
			OutputFolder = new System.Windows.Forms.Label();
			OutputFolderValue = new System.Windows.Forms.TextBox();
			OutputFolderButton = new System.Windows.Forms.Button();
			StartButton = new System.Windows.Forms.Button();
			BlockCodingUse = new System.Windows.Forms.CheckBox();
			BrowseOutputDialog = new System.Windows.Forms.FolderBrowserDialog();
			Block400.SuspendLayout();
			Block401.SuspendLayout();
			Block403.SuspendLayout();
			Block404.SuspendLayout();
			Block500.SuspendLayout();
			Block503.SuspendLayout();
			BlockForbidden.SuspendLayout();
			BlockCgi.SuspendLayout();
			BlockView.SuspendLayout();
			BlockCoding.SuspendLayout();
			SuspendLayout();
			Block400.Controls.Add(Block400Value);
			Block400.Controls.Add(Block400Text);
			Block400.Controls.Add(Block400Url);
			Block400.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block400.Location = new System.Drawing.Point(12, 12);
			Block400.Name = "Block400";
			Block400.Size = new System.Drawing.Size(400, 90);
			Block400.TabIndex = 0;
			Block400.TabStop = false;
			Block400.Text = "HTTP-Fehlercode 400 (Bad Request)";
			Block400Url.AutoSize = true;
			Block400Url.Checked = true;
			Block400Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block400Url.Location = new System.Drawing.Point(20, 25);
			Block400Url.Name = "Block400Url";
			Block400Url.Size = new System.Drawing.Size(145, 21);
			Block400Url.TabIndex = 0;
			Block400Url.TabStop = true;
			Block400Url.Text = "URL-Weiterleitung";
			Block400Url.UseVisualStyleBackColor = true;
			Block400Text.AutoSize = true;
			Block400Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block400Text.Location = new System.Drawing.Point(180, 25);
			Block400Text.Name = "Block400Text";
			Block400Text.Size = new System.Drawing.Size(117, 21);
			Block400Text.TabIndex = 1;
			Block400Text.TabStop = true;
			Block400Text.Text = "Text-Ausgabe";
			Block400Text.UseVisualStyleBackColor = true;
			Block400Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block400Value.Location = new System.Drawing.Point(13, 54);
			Block400Value.Name = "Block400Value";
			Block400Value.Size = new System.Drawing.Size(375, 22);
			Block400Value.TabIndex = 2;
			Block401.Controls.Add(Block401Value);
			Block401.Controls.Add(Block401Text);
			Block401.Controls.Add(Block401Url);
			Block401.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block401.Location = new System.Drawing.Point(430, 12);
			Block401.Name = "Block401";
			Block401.Size = new System.Drawing.Size(400, 90);
			Block401.TabIndex = 3;
			Block401.TabStop = false;
			Block401.Text = "HTTP-Fehlercode 401 (Unauthorized)";
			Block401Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block401Value.Location = new System.Drawing.Point(13, 54);
			Block401Value.Name = "Block401Value";
			Block401Value.Size = new System.Drawing.Size(375, 22);
			Block401Value.TabIndex = 2;
			Block401Text.AutoSize = true;
			Block401Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block401Text.Location = new System.Drawing.Point(180, 25);
			Block401Text.Name = "Block401Text";
			Block401Text.Size = new System.Drawing.Size(117, 21);
			Block401Text.TabIndex = 1;
			Block401Text.TabStop = true;
			Block401Text.Text = "Text-Ausgabe";
			Block401Text.UseVisualStyleBackColor = true;
			Block401Url.AutoSize = true;
			Block401Url.Checked = true;
			Block401Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block401Url.Location = new System.Drawing.Point(20, 25);
			Block401Url.Name = "Block401Url";
			Block401Url.Size = new System.Drawing.Size(145, 21);
			Block401Url.TabIndex = 0;
			Block401Url.TabStop = true;
			Block401Url.Text = "URL-Weiterleitung";
			Block401Url.UseVisualStyleBackColor = true;
			Block403.Controls.Add(Block403Value);
			Block403.Controls.Add(Block403Text);
			Block403.Controls.Add(Block403Url);
			Block403.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block403.Location = new System.Drawing.Point(12, 116);
			Block403.Name = "Block403";
			Block403.Size = new System.Drawing.Size(400, 90);
			Block403.TabIndex = 4;
			Block403.TabStop = false;
			Block403.Text = "HTTP-Fehlercode 403 (Forbidden)";
			Block403Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block403Value.Location = new System.Drawing.Point(13, 54);
			Block403Value.Name = "Block403Value";
			Block403Value.Size = new System.Drawing.Size(375, 22);
			Block403Value.TabIndex = 2;
			Block403Text.AutoSize = true;
			Block403Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block403Text.Location = new System.Drawing.Point(180, 25);
			Block403Text.Name = "Block403Text";
			Block403Text.Size = new System.Drawing.Size(117, 21);
			Block403Text.TabIndex = 1;
			Block403Text.TabStop = true;
			Block403Text.Text = "Text-Ausgabe";
			Block403Text.UseVisualStyleBackColor = true;
			Block403Url.AutoSize = true;
			Block403Url.Checked = true;
			Block403Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block403Url.Location = new System.Drawing.Point(20, 25);
			Block403Url.Name = "Block403Url";
			Block403Url.Size = new System.Drawing.Size(145, 21);
			Block403Url.TabIndex = 0;
			Block403Url.TabStop = true;
			Block403Url.Text = "URL-Weiterleitung";
			Block403Url.UseVisualStyleBackColor = true;
			Block404.Controls.Add(Block404Value);
			Block404.Controls.Add(Block404Text);
			Block404.Controls.Add(Block404Url);
			Block404.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block404.Location = new System.Drawing.Point(430, 116);
			Block404.Name = "Block404";
			Block404.Size = new System.Drawing.Size(400, 90);
			Block404.TabIndex = 5;
			Block404.TabStop = false;
			Block404.Text = "HTTP-Fehlercode 404 (Not Found)";
			Block404Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block404Value.Location = new System.Drawing.Point(13, 54);
			Block404Value.Name = "Block404Value";
			Block404Value.Size = new System.Drawing.Size(375, 22);
			Block404Value.TabIndex = 2;
			Block404Text.AutoSize = true;
			Block404Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block404Text.Location = new System.Drawing.Point(180, 25);
			Block404Text.Name = "Block404Text";
			Block404Text.Size = new System.Drawing.Size(117, 21);
			Block404Text.TabIndex = 1;
			Block404Text.TabStop = true;
			Block404Text.Text = "Text-Ausgabe";
			Block404Text.UseVisualStyleBackColor = true;
			Block404Url.AutoSize = true;
			Block404Url.Checked = true;
			Block404Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block404Url.Location = new System.Drawing.Point(20, 25);
			Block404Url.Name = "Block404Url";
			Block404Url.Size = new System.Drawing.Size(145, 21);
			Block404Url.TabIndex = 0;
			Block404Url.TabStop = true;
			Block404Url.Text = "URL-Weiterleitung";
			Block404Url.UseVisualStyleBackColor = true;
			Block500.Controls.Add(Block500Value);
			Block500.Controls.Add(Block500Text);
			Block500.Controls.Add(Block500Url);
			Block500.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block500.Location = new System.Drawing.Point(12, 220);
			Block500.Name = "Block500";
			Block500.Size = new System.Drawing.Size(400, 90);
			Block500.TabIndex = 6;
			Block500.TabStop = false;
			Block500.Text = "HTTP-Fehlercode 500 (Internal Server Error)";
			Block500Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block500Value.Location = new System.Drawing.Point(13, 54);
			Block500Value.Name = "Block500Value";
			Block500Value.Size = new System.Drawing.Size(375, 22);
			Block500Value.TabIndex = 2;
			Block500Text.AutoSize = true;
			Block500Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block500Text.Location = new System.Drawing.Point(180, 25);
			Block500Text.Name = "Block500Text";
			Block500Text.Size = new System.Drawing.Size(117, 21);
			Block500Text.TabIndex = 1;
			Block500Text.TabStop = true;
			Block500Text.Text = "Text-Ausgabe";
			Block500Text.UseVisualStyleBackColor = true;
			Block500Url.AutoSize = true;
			Block500Url.Checked = true;
			Block500Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block500Url.Location = new System.Drawing.Point(20, 25);
			Block500Url.Name = "Block500Url";
			Block500Url.Size = new System.Drawing.Size(145, 21);
			Block500Url.TabIndex = 0;
			Block500Url.TabStop = true;
			Block500Url.Text = "URL-Weiterleitung";
			Block500Url.UseVisualStyleBackColor = true;
			Block503.Controls.Add(Block503Value);
			Block503.Controls.Add(Block503Text);
			Block503.Controls.Add(Block503Url);
			Block503.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Block503.Location = new System.Drawing.Point(430, 220);
			Block503.Name = "Block503";
			Block503.Size = new System.Drawing.Size(400, 90);
			Block503.TabIndex = 7;
			Block503.TabStop = false;
			Block503.Text = "HTTP-Fehlercode 503 (Service Unvailable)";
			Block503Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block503Value.Location = new System.Drawing.Point(13, 54);
			Block503Value.Name = "Block503Value";
			Block503Value.Size = new System.Drawing.Size(375, 22);
			Block503Value.TabIndex = 2;
			Block503Text.AutoSize = true;
			Block503Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block503Text.Location = new System.Drawing.Point(180, 25);
			Block503Text.Name = "Block503Text";
			Block503Text.Size = new System.Drawing.Size(117, 21);
			Block503Text.TabIndex = 1;
			Block503Text.TabStop = true;
			Block503Text.Text = "Text-Ausgabe";
			Block503Text.UseVisualStyleBackColor = true;
			Block503Url.AutoSize = true;
			Block503Url.Checked = true;
			Block503Url.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Block503Url.Location = new System.Drawing.Point(20, 25);
			Block503Url.Name = "Block503Url";
			Block503Url.Size = new System.Drawing.Size(145, 21);
			Block503Url.TabIndex = 0;
			Block503Url.TabStop = true;
			Block503Url.Text = "URL-Weiterleitung";
			Block503Url.UseVisualStyleBackColor = true;
			BlockForbidden.Controls.Add(BlockForbiddenValue);
			BlockForbidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			BlockForbidden.Location = new System.Drawing.Point(12, 324);
			BlockForbidden.Name = "BlockForbidden";
			BlockForbidden.Size = new System.Drawing.Size(400, 130);
			BlockForbidden.TabIndex = 8;
			BlockForbidden.TabStop = false;
			BlockForbidden.Text = "IP- und Host-Schutz (Verbotsliste)";
			BlockForbiddenValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockForbiddenValue.Location = new System.Drawing.Point(13, 25);
			BlockForbiddenValue.Multiline = true;
			BlockForbiddenValue.Name = "BlockForbiddenValue";
			BlockForbiddenValue.Size = new System.Drawing.Size(375, 93);
			BlockForbiddenValue.TabIndex = 0;
			BlockCgi.Controls.Add(BlockCgiNoChange);
			BlockCgi.Controls.Add(BlockCgiForbidden);
			BlockCgi.Controls.Add(BlockCgiAllow);
			BlockCgi.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			BlockCgi.Location = new System.Drawing.Point(430, 324);
			BlockCgi.Name = "BlockCgi";
			BlockCgi.Size = new System.Drawing.Size(400, 58);
			BlockCgi.TabIndex = 9;
			BlockCgi.TabStop = false;
			BlockCgi.Text = "CGI-Server-Skripte";
			BlockCgiAllow.AutoSize = true;
			BlockCgiAllow.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCgiAllow.Location = new System.Drawing.Point(20, 25);
			BlockCgiAllow.Name = "BlockCgiAllow";
			BlockCgiAllow.Size = new System.Drawing.Size(100, 21);
			BlockCgiAllow.TabIndex = 0;
			BlockCgiAllow.Text = "CGI erlaubt";
			BlockCgiAllow.UseVisualStyleBackColor = true;
			BlockCgiForbidden.AutoSize = true;
			BlockCgiForbidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCgiForbidden.Location = new System.Drawing.Point(131, 26);
			BlockCgiForbidden.Name = "BlockCgiForbidden";
			BlockCgiForbidden.Size = new System.Drawing.Size(112, 21);
			BlockCgiForbidden.TabIndex = 1;
			BlockCgiForbidden.Text = "CGI verboten";
			BlockCgiForbidden.UseVisualStyleBackColor = true;
			BlockCgiNoChange.AutoSize = true;
			BlockCgiNoChange.Checked = true;
			BlockCgiNoChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCgiNoChange.Location = new System.Drawing.Point(254, 26);
			BlockCgiNoChange.Name = "BlockCgiNoChange";
			BlockCgiNoChange.Size = new System.Drawing.Size(129, 21);
			BlockCgiNoChange.TabIndex = 2;
			BlockCgiNoChange.TabStop = true;
			BlockCgiNoChange.Text = "keine Änderung";
			BlockCgiNoChange.UseVisualStyleBackColor = true;
			BlockView.Controls.Add(BlockViewNoChange);
			BlockView.Controls.Add(BlockViewNoView);
			BlockView.Controls.Add(BlockViewView);
			BlockView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			BlockView.Location = new System.Drawing.Point(430, 396);
			BlockView.Name = "BlockView";
			BlockView.Size = new System.Drawing.Size(400, 58);
			BlockView.TabIndex = 10;
			BlockView.TabStop = false;
			BlockView.Text = "Datei-Listenansicht";
			BlockViewNoChange.AutoSize = true;
			BlockViewNoChange.Checked = true;
			BlockViewNoChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockViewNoChange.Location = new System.Drawing.Point(254, 26);
			BlockViewNoChange.Name = "BlockViewNoChange";
			BlockViewNoChange.Size = new System.Drawing.Size(129, 21);
			BlockViewNoChange.TabIndex = 2;
			BlockViewNoChange.TabStop = true;
			BlockViewNoChange.Text = "keine Änderung";
			BlockViewNoChange.UseVisualStyleBackColor = true;
			BlockViewNoView.AutoSize = true;
			BlockViewNoView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockViewNoView.Location = new System.Drawing.Point(119, 26);
			BlockViewNoView.Name = "BlockViewNoView";
			BlockViewNoView.Size = new System.Drawing.Size(124, 21);
			BlockViewNoView.TabIndex = 1;
			BlockViewNoView.Text = "Nicht Anzeigen";
			BlockViewNoView.UseVisualStyleBackColor = true;
			BlockViewView.AutoSize = true;
			BlockViewView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockViewView.Location = new System.Drawing.Point(20, 25);
			BlockViewView.Name = "BlockViewView";
			BlockViewView.Size = new System.Drawing.Size(88, 21);
			BlockViewView.TabIndex = 0;
			BlockViewView.Text = "Anzeigen";
			BlockViewView.UseVisualStyleBackColor = true;
			BlockCoding.Controls.Add(BlockCodingUse);
			BlockCoding.Controls.Add(BlockCodingUserPassword);
			BlockCoding.Controls.Add(BlockCodingPathValue);
			BlockCoding.Controls.Add(BlockCodingPath);
			BlockCoding.Controls.Add(BlockCodingNameValue);
			BlockCoding.Controls.Add(BlockCodingName);
			BlockCoding.Controls.Add(BlockCodingTyp);
			BlockCoding.Controls.Add(BlockCodingTypDigest);
			BlockCoding.Controls.Add(BlockCodingTypBasic);
			BlockCoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			BlockCoding.Location = new System.Drawing.Point(12, 468);
			BlockCoding.Name = "BlockCoding";
			BlockCoding.Size = new System.Drawing.Size(400, 200);
			BlockCoding.TabIndex = 11;
			BlockCoding.TabStop = false;
			BlockCoding.Text = "Verschlüsselung";
			BlockCodingTypBasic.AutoSize = true;
			BlockCodingTypBasic.Checked = true;
			BlockCodingTypBasic.Enabled = false;
			BlockCodingTypBasic.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCodingTypBasic.Location = new System.Drawing.Point(200, 60);
			BlockCodingTypBasic.Name = "BlockCodingTypBasic";
			BlockCodingTypBasic.Size = new System.Drawing.Size(63, 21);
			BlockCodingTypBasic.TabIndex = 0;
			BlockCodingTypBasic.TabStop = true;
			BlockCodingTypBasic.Text = "Basic";
			BlockCodingTypBasic.UseVisualStyleBackColor = true;
			BlockCodingTypDigest.AutoSize = true;
			BlockCodingTypDigest.Enabled = false;
			BlockCodingTypDigest.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCodingTypDigest.Location = new System.Drawing.Point(285, 60);
			BlockCodingTypDigest.Name = "BlockCodingTypDigest";
			BlockCodingTypDigest.Size = new System.Drawing.Size(69, 21);
			BlockCodingTypDigest.TabIndex = 1;
			BlockCodingTypDigest.Text = "Digest";
			BlockCodingTypDigest.UseVisualStyleBackColor = true;
			BlockCodingTyp.AutoSize = true;
			BlockCodingTyp.Location = new System.Drawing.Point(6, 62);
			BlockCodingTyp.Name = "BlockCodingTyp";
			BlockCodingTyp.Size = new System.Drawing.Size(173, 17);
			BlockCodingTyp.TabIndex = 2;
			BlockCodingTyp.Text = "Verschlüsselungs-Typ:";
			BlockCodingName.AutoSize = true;
			BlockCodingName.Location = new System.Drawing.Point(6, 89);
			BlockCodingName.Name = "BlockCodingName";
			BlockCodingName.Size = new System.Drawing.Size(54, 17);
			BlockCodingName.TabIndex = 3;
			BlockCodingName.Text = "Name:";
			BlockCodingNameValue.Enabled = false;
			BlockCodingNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCodingNameValue.Location = new System.Drawing.Point(85, 87);
			BlockCodingNameValue.Name = "BlockCodingNameValue";
			BlockCodingNameValue.Size = new System.Drawing.Size(275, 22);
			BlockCodingNameValue.TabIndex = 4;
			BlockCodingPath.AutoSize = true;
			BlockCodingPath.Location = new System.Drawing.Point(6, 116);
			BlockCodingPath.Name = "BlockCodingPath";
			BlockCodingPath.Size = new System.Drawing.Size(46, 17);
			BlockCodingPath.TabIndex = 5;
			BlockCodingPath.Text = "Pfad:";
			BlockCodingPathValue.Enabled = false;
			BlockCodingPathValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCodingPathValue.Location = new System.Drawing.Point(85, 114);
			BlockCodingPathValue.Name = "BlockCodingPathValue";
			BlockCodingPathValue.Size = new System.Drawing.Size(275, 22);
			BlockCodingPathValue.TabIndex = 6;
			BlockCodingUserPassword.Enabled = false;
			BlockCodingUserPassword.Location = new System.Drawing.Point(95, 155);
			BlockCodingUserPassword.Name = "BlockCodingUserPassword";
			BlockCodingUserPassword.Size = new System.Drawing.Size(225, 25);
			BlockCodingUserPassword.TabIndex = 7;
			BlockCodingUserPassword.Text = "Benutzer und Passwörter";
			BlockCodingUserPassword.UseVisualStyleBackColor = true;
			BlockCodingUserPassword.Click += new System.EventHandler(BlockCodingUserPassword_Click);
			OutputFolder.AutoSize = true;
			OutputFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			OutputFolder.Location = new System.Drawing.Point(445, 525);
			OutputFolder.Name = "OutputFolder";
			OutputFolder.Size = new System.Drawing.Size(124, 17);
			OutputFolder.TabIndex = 12;
			OutputFolder.Text = "Ausgabeordner:";
			OutputFolderValue.Location = new System.Drawing.Point(450, 550);
			OutputFolderValue.Name = "OutputFolderValue";
			OutputFolderValue.Size = new System.Drawing.Size(375, 22);
			OutputFolderValue.TabIndex = 13;
			OutputFolderButton.Location = new System.Drawing.Point(690, 578);
			OutputFolderButton.Name = "OutputFolderButton";
			OutputFolderButton.Size = new System.Drawing.Size(125, 25);
			OutputFolderButton.TabIndex = 14;
			OutputFolderButton.Text = "Durchsuchen";
			OutputFolderButton.UseVisualStyleBackColor = true;
			OutputFolderButton.Click += new System.EventHandler(OutputFolderButton_Click);
			StartButton.Location = new System.Drawing.Point(550, 625);
			StartButton.Name = "StartButton";
			StartButton.Size = new System.Drawing.Size(175, 25);
			StartButton.TabIndex = 15;
			StartButton.Text = "Generierung starten";
			StartButton.UseVisualStyleBackColor = true;
			StartButton.Click += new System.EventHandler(StartButton_Click);
			BlockCodingUse.AutoSize = true;
			BlockCodingUse.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			BlockCodingUse.Location = new System.Drawing.Point(180, 25);
			BlockCodingUse.Name = "BlockCodingUse";
			BlockCodingUse.Size = new System.Drawing.Size(207, 21);
			BlockCodingUse.TabIndex = 8;
			BlockCodingUse.Text = "Verschlüsselung verwenden";
			BlockCodingUse.UseVisualStyleBackColor = true;
			BlockCodingUse.CheckedChanged += new System.EventHandler(BlockCodingUse_CheckedChanged);
			BrowseOutputDialog.Description = "Ausgabeordner für die generiertre Datei.";
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(842, 678);
			base.Controls.Add(StartButton);
			base.Controls.Add(OutputFolderButton);
			base.Controls.Add(OutputFolderValue);
			base.Controls.Add(OutputFolder);
			base.Controls.Add(BlockCoding);
			base.Controls.Add(BlockView);
			base.Controls.Add(BlockCgi);
			base.Controls.Add(BlockForbidden);
			base.Controls.Add(Block503);
			base.Controls.Add(Block500);
			base.Controls.Add(Block404);
			base.Controls.Add(Block403);
			base.Controls.Add(Block401);
			base.Controls.Add(Block400);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.Name = "HtaccessGeneratorForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = ".htaccess-Generator - Tools";
			Block400.ResumeLayout(false);
			Block400.PerformLayout();
			Block401.ResumeLayout(false);
			Block401.PerformLayout();
			Block403.ResumeLayout(false);
			Block403.PerformLayout();
			Block404.ResumeLayout(false);
			Block404.PerformLayout();
			Block500.ResumeLayout(false);
			Block500.PerformLayout();
			Block503.ResumeLayout(false);
			Block503.PerformLayout();
			BlockForbidden.ResumeLayout(false);
			BlockForbidden.PerformLayout();
			BlockCgi.ResumeLayout(false);
			BlockCgi.PerformLayout();
			BlockView.ResumeLayout(false);
			BlockView.PerformLayout();
			BlockCoding.ResumeLayout(false);
			BlockCoding.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
