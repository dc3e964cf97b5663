/*
 * Shows a grid of e-mail addresses, display names and responsible persons, and saves them when the
 * form closes. On closing, every filled row becomes an EMail object, and the list is sent through
 * OnProjectChange with save mode ManagementEMail. The form stays disabled until Project_Change,
 * which is subscribed to the form's ProjectChange event in Load, re-enables it and reports whether
 * the save was handled.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using QUANOTIA.project.Event;

namespace QUANOTIA.project
{
    public partial class MailForm : ProjectEventForm
    {
    public MailForm()
    {
        InitializeComponent();
    }

        //#########################################
        //##### Ereignisbehandlung von Events #####
        //#########################################
        #region Ereignisbehandlung von Events

        /// <summary>
        /// das Ereignis beim Laden der Form
        /// </summary>
        private void MailForm_Load(object sender, EventArgs e)
        {
            this.ProjectChange += new EventHandler<ProjectChangeEventArgs>(Project_Change);
        }

        /// <summary>
        /// das Ereignis beim Beenden des Formulars -> speichere die Liste
        /// </summary>
        private void MailForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            List<EMail> Liste_neu = new List<EMail>();

            // The last row is skipped because, with adding rows allowed by default, it is the
            // empty new-row placeholder; a grid with three entries has Count 4.
            for (int i = 0; i < MailDataGridView.Rows.Count - 1; i++)
            {
                // Empty cells are written back as empty strings so the ToString calls below cannot
                // fail on null.
                if (MailDataGridView.Rows[i].Cells[0].Value == null) MailDataGridView.Rows[i].Cells[0].Value = "";
                if (MailDataGridView.Rows[i].Cells[1].Value == null) MailDataGridView.Rows[i].Cells[1].Value = "";
                if (MailDataGridView.Rows[i].Cells[2].Value == null) MailDataGridView.Rows[i].Cells[2].Value = "";

                Liste_neu.Add(new EMail
                {
                    Address = MailDataGridView.Rows[i].Cells[0].Value.ToString(),
                    Display = MailDataGridView.Rows[i].Cells[1].Value.ToString(),
                    Person = MailDataGridView.Rows[i].Cells[2].Value.ToString()
                });
            }

            //Starte Speichervorgang
            ProjectChangeEventArgs p = new ProjectChangeEventArgs();
            p.Refresh = false;
            p.SaveModus = ProjectSaveModus.ManagementEMail;
            p.Data = Liste_neu;
            // The form blocks input while the save runs, and Project_Change turns it back on.
            this.Enabled = false;
            OnProjectChange(p);
        }
        #endregion

        /// <summary>
        /// Verarbeite die Meldung zur Änderung eines Projekts
        /// </summary>
        /// <param name="sender">das aufrufende Element</param>
        /// <param name="e">die Übergabeparameter</param>
        private void Project_Change(object sender, ProjectChangeEventArgs e)
        {
            this.Enabled = true;
            // Handled left false means no receiver completed the save.
            if (e.Handled == false)
            {
                MessageBox.Show("Die Einstellungen konnten nicht gespeichert werden. Bitte prüfen Sie Ihr Projektverzeichnis oder wenden Sie sich an den Support.",
                    "Fehler beim Speichern der \"Webseiten-E-Mail-Adressen\"", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
