/*
 * A WPF note card that shows a note's ID, priority, timestamp, header, text and background colour,
 * and stores each value only as the text or colour of its child controls. Every getter parses that
 * displayed form back, so each setter's format has to match its getter. The control never moves or
 * resizes itself. While the left button is held, mouse moves over the DockPanel or a resizer
 * rectangle raise NoteMove or NoteResize, and the parent handles them. A double-click raises
 * NoteEdit.
 */
namespace QUANOTIA.Editor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for NoteControl.xaml
    /// </summary>
    public partial class NoteControl : UserControl
    {
        public double NoteHeight
        {
            get
            {
                return Height;
            }
            // Values below 150 are ignored without an error, so setting 120 leaves the current
            // height unchanged.
            set
            {
                if (value >= 150)
                {
                    Height = value;
                }
            }
        }

        public double NoteWidth
        {
            get
            {
                return Width;
            }
            // Values below 250 are ignored in the same way, which keeps a minimum width.
            set
            {
                if (value >= 250)
                {
                    Width = value;
                }
            }
        }

        public QUANOTIA.project.Note.ID NoteId
        {
            get
            {
                // IndexOf returns -1 for a label not in the list, and that -1 is cast to the enum
                // unchanged.
                return
                (QUANOTIA.project.Note.ID)
                InformationIdStrings.IndexOf(InformationId.Content.ToString());
            }
            // The enum value is used as a list index, so its numbers must match the list order. A
            // value outside 0 to 3 throws ArgumentOutOfRangeException.
            set
            {
                InformationId.Content = InformationIdStrings[(int)value];
            }
        }

        public byte NotePriority
        {
            // Substring(10) strips the ten-character "Priorität " prefix that the setter writes.
            // For example, "Priorität 3" becomes "3" and then the byte 3.
            get
            {
                return
                Convert.ToByte(InformationPriority.Content.ToString().Substring(10));
            }
            set
            {
                InformationPriority.Content = "Priorität " + value;
            }
        }

        public System.Drawing.Color NoteColor
        {
            // Both accessors assume Background is a SolidColorBrush; any other brush type makes
            // the cast throw.
            get
            {
                var current = ((SolidColorBrush)Background).Color;
                return System.Drawing.Color.FromArgb(current.A, current.R, current.G, current.B);
            }
            set
            {
                ((SolidColorBrush) Background).Color = new System.Windows.Media.Color() { A=value.A, R=value.R, G=value.G, B=value.B };
                // Uses the weighted luminance 0.2126 R + 0.7152 G + 0.0722 B against a threshold
                // of 100. Blue (0,0,255) gives about 18, so the text turns white. Yellow
                // (255,255,0) gives about 237, so the text turns black.
                Brush foreground = ((0.2126 * value.R) + (0.7152 * value.G) + (0.0722 * value.B) < 100) ? Brushes.White : Brushes.Black;
                ContentHeader.Foreground = ContentText.Foreground = foreground;
                InformationId.Foreground = InformationIdHeader.Foreground = foreground;
                InformationPriority.Foreground = InformationPriorityHeader.Foreground = foreground;
                InformationClock.Foreground = InformationClockHeader.Foreground = foreground;
                DesignLine.Fill = foreground;
            }
        }

        public string NoteHeader
        {
            get
            {
                return ContentHeader.Content.ToString();
            }
            set
            {
                ContentHeader.Content = value;
            }
        }

        public string NoteContent
        {
            get
            {
                return ContentText.Text;
            }
            set
            {
                ContentText.Text = value;
            }
        }

        public DateTime NoteDatetime {
            // Removes the " Uhr" suffix and parses with the same pattern and current culture that
            // the setter uses, so values round-trip. Any other text makes ParseExact throw a
            // FormatException.
            get {
                return DateTime.ParseExact(InformationClock.Content.ToString().Replace(" Uhr", ""), "dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            }
            set {
                InformationClock.Content = value.ToString("dd.MM.yyyy HH:mm:ss") + " Uhr";
            }
        }

        /// <summary>
        /// Last pointer position in the parent's coordinates during a move drag, or the sentinel
        /// when no drag is active.
        /// </summary>
        public Point LastMovePoint { get; set; }

        public Point LastResizeMovePoint { get; set; }

        /// <summary>
        /// The position of each label is the numeric value of the matching NoteId, so reordering
        /// the list changes the meaning of those values.
        /// </summary>
        private List<string> InformationIdStrings = new List<string>() {
            "Planung",
            "Dokumente",
            "Programmierung",
            "anderes"
        };

        public event System.EventHandler NoteMove;
        public event System.EventHandler<NoteResizeEventArgs> NoteResize;
        public event System.EventHandler NoteEdit;
        /// <summary>
        /// Copying the delegate to a local first means a handler removed on another thread between
        /// the null check and the call cannot cause a NullReferenceException.
        /// </summary>
        protected virtual void OnNoteMove(System.EventArgs e)
        {
            System.EventHandler handler = NoteMove;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnNoteResize(NoteResizeEventArgs e)
        {
            System.EventHandler<NoteResizeEventArgs> handler = NoteResize;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnNoteEdit(System.EventArgs e)
        {
            System.EventHandler handler = NoteEdit;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public NoteControl()
        {
            InitializeComponent();
            // (-1, -1) marks "no drag in progress" for moving and resizing alike.
            LastMovePoint = new Point(-1, -1);
            LastResizeMovePoint = new Point(-1, -1);
        }

        private void UserControl_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            OnNoteEdit(System.EventArgs.Empty);
        }

        /// <summary>
        /// On the first move after a press, this only records the point. Later moves raise NoteMove
        /// before LastMovePoint is updated, so a handler can compare the stored previous position
        /// with the current mouse position.
        /// </summary>
        private void DockPanel_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // remember first point
                if (LastMovePoint != new Point(-1, -1) && LastMovePoint != System.Windows.Input.Mouse.GetPosition(this))
                {
                    OnNoteMove(System.EventArgs.Empty);
                }

                // The point is stored in the parent's coordinates, so the recorded position stays
                // valid while the note itself is being moved.
                LastMovePoint = System.Windows.Input.Mouse.GetPosition(Parent as System.Windows.IInputElement);
                (sender as DockPanel).Cursor = System.Windows.Input.Cursors.SizeAll;
            }
            else
            {
                // reset
                LastMovePoint = new Point(-1, -1);
                (sender as DockPanel).Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Works like the move handler. The sender's Name picks the edge or corner, and a rectangle
        /// with any other name raises nothing.
        /// </summary>
        private void Rectangle_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {

            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // remember first point
                if (LastResizeMovePoint != new Point(-1, -1))
                {
                    switch ((sender as System.Windows.Shapes.Rectangle).Name)
                    {
                        case "LeftResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeLeft }); break;
                        case "RightResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeRight }); break;
                        case "TopResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeTop }); break;
                        case "BottomResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeBottom }); break;
                        case "LeftTopResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeLeftTop }); break;
                        case "LeftBottomResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeLeftBottom }); break;
                        case "RightTopResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeRightTop }); break;
                        case "RightBottomResizer": OnNoteResize(new NoteResizeEventArgs() { Mode = NoteResizeEventArgs.ResizeMode.ResizeRightBottom }); break;
                    }
                }

                // Updated after the event is raised, so handlers still see the previous position
                // and can work out how far the pointer moved.
                LastResizeMovePoint = System.Windows.Input.Mouse.GetPosition(Parent as System.Windows.IInputElement);
            }
            else
            {

                // reset
                LastResizeMovePoint = new Point(-1, -1);
            }
        }
    }

    /// <summary>
    /// Carries which edge or corner a NoteResize event came from, so the handler knows which sides
    /// of the note to change.
    /// </summary>
    public class NoteResizeEventArgs : System.EventArgs
    {
        public enum ResizeMode
        {
            ResizeLeft,
            ResizeRight,
            ResizeTop,
            ResizeBottom,
            ResizeLeftTop,
            ResizeLeftBottom,
            ResizeRightTop,
            ResizeRightBottom
        }

        public ResizeMode Mode { get; set; }
    }
}
