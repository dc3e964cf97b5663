using System;
using System.Drawing;

namespace QUANOTIA.project
{
    public class Note /*eine Notiz*/
    {
        /*Die beiden Nummern werden erst zu verschiedenen Positionen gesetzt, wenn man diese eingibt
         * Sie gelten nur für den Speicherort im Mapviewer*/
        public Point StartPosition {get; set;} /*Notes werden immer wenn man den Notizreiter gewählt hat auf den Mapviewer gepackt*/
        public Point EndPosition { get; set; }  /*Empfehlung: Bereiche nur am Schluss (StorageManager) eintragen, um Fehlerquellen zu vermeiden oder 
                                                 * die Viewer/Notizen umzuändern*/

        public enum ID { Management, Documents, Programming, other } /*Legt Bereich in Storage fest.
                                                                                    Wird automatisch gesetzt.*/
        public ID NoteId { get; set; } /*Zugehoerigkeit zu Dokumenten,Ansicht,Storage(Datenbanksicht)*/
        public byte Priority { get; set; } /*Hier soll die Priorität von 1 bis 3 gespeichert werden*/
        public System.Drawing.Color NoteColor { get; set; } /*Farbe der Notiz die an Priorität anpassbar ist*/
        public string Header { get; set; }  /*Ueberschrift*/
        public string Content { get; set; } /*Hauptinhalt*/
        public DateTime CreateDateTime { get; set; }

        public Note()
        {
            // Every new note starts in the other area until a caller assigns a specific ID.
            NoteId = ID.other;
        }
        /// <summary>
        /// Shallow copy: all members are values, strings or structs, so clone and original change
        /// independently.
        /// </summary>
        public Note CloneObject()
        {
            return (Note)this.MemberwiseClone();
        }


    }
}
