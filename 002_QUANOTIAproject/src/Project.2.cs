using System.Collections.Generic;
using System.Windows.Forms;
using QUANOTIA.project.IO;
using QUANOTIA.project.Data;
using System.IO;


namespace QUANOTIA.project {
    /// <summary>
    /// Holds one opened project; Path is the folder that ProjectLoader reads the settings,
    /// databases, maps and documents from.
    /// </summary>
    public class Project {
        public string Name {
            get;
            set;
        }

        public string Path {
            get;
            set;
        }

        public bool WebUse {
            get;
            set;
        }

        public string WebPath {
            get;
            set;
        }

        public QUANOTIA.project.Management Manage {
            get;
            set;
        }

        /// <summary>
        /// Initialised here, but ProjectLoader replaces these lists with the ones read from the
        /// settings files.
        /// </summary>
        public List<Document> Documents = new List<Document>();

        public List<MindMap> MindMaps = new List<MindMap>();

        public List<Note> Notes = new List<Note>();

        public Project() {
        }
    }
}
