using System;
using System.Windows.Forms;

namespace QUANOTIA.project.Event
{
    /// <summary>
    /// <see cref="Form" /> that raises a project-change event.
    /// </summary>
    public class ProjectEventForm : Form
    {
        /// <summary>
        /// Project-change event.
        /// </summary>
        public event EventHandler<ProjectChangeEventArgs> ProjectChange;
        /// <summary>
        /// Project-change event.<br />
        /// Helper function for ProjectChange event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProjectChange(ProjectChangeEventArgs e)
        {
            // The null-conditional call raises nothing when no handler is attached, and reads the
            // delegate once so a handler removed meanwhile cannot cause a null call.
            ProjectChange?.Invoke(this, e);
        }
    }
}
