/*
 * Colours HTML or XML markup in a WinForms RichTextBox one '<...>' span at a time: comments, '<!'
 * declarations, tags with their names and double-quoted attributes, and in HTML mode '<?' blocks
 * passed to the ScriptHighlighter's PHP scan. The constructor loads known tag and attribute names
 * from list files beside the running assembly. HighlightHtml bolds or colours only names found in
 * those lists, while HighlightXml treats every name as known. Text between tags is left alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;

namespace QUANOTIA.Editor.Syntax
{
	public class XmlHighlighter
	{
		private enum ContentMode
		{
			BeforeNodeName,
			NodeName,
			AfterNodeName,
			NodeContent
		}
		
		/// <summary>
		/// Must be set before HighlightHtml meets a '&lt;?' block, because the PHP branch calls it
		/// without a check.
		/// </summary>
		public ScriptHighlighter scriptHighlighter { get; set; }
		private List<String> htmlTags 	= new List<String>();
		private List<String> htmlAttributes = new List<string>();
		
		public XmlHighlighter()
		{
			try {
				/* directories and files */
				
				String[] htmlTagFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\html-tags.lst" );
				foreach (String tag in htmlTagFile) {
					htmlTags.Add( tag );
				}
				
				String[] htmlAttrFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\html-attributes.lst" );
				foreach (String attr in htmlAttrFile) {
					htmlAttributes.Add( attr );
				}
			} catch {
				System.Windows.Forms.MessageBox.Show(
						"Beim Laden der HTML-Syntax-Dateien ist ein Fehler aufgetreten. Bitte überprüfen Sie Ihr Dateisystem und kontaktieren Sie falls notwendig den Support!",
						"Fehler beim Laden",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
			}
		}
		
		private void BackgroundHighlighting(RichTextBox rtb, bool check)
		{
			int pos = 0;
			while (pos < rtb.Text.Length) {
				int nodestart = rtb.Text.IndexOf( '<', pos );
				if (nodestart == -1)
					break;
				// A '<' with no later '>' ends the scan and leaves the rest as it is.
				int nodeend = rtb.Text.IndexOf( '>', nodestart );
				if (nodeend == -1)
					break;
				rtb.Select( nodestart, (nodeend - nodestart) + 1 );
				
				if (rtb.Text.Length-1 > nodestart+2 && rtb.Text[nodestart+1] == '!' && rtb.Text[nodestart+2] == '-') {
					/* Kommentar */
					
					rtb.SelectionColor = Color.FromArgb( 0x80, 0x80, 0x80 );
					rtb.SelectionFont = new Font( rtb.Font, FontStyle.Italic );
				} else if (rtb.Text.Length-1 > nodestart+1 && rtb.Text[nodestart+1] == '!') {
					/* DOCTYPE */
					
					rtb.SelectionColor = Color.FromArgb( 0x00, 0xBB, 0xDD );
				} else if (check && rtb.Text.Length-1 > nodestart+1 && rtb.Text[nodestart+1] == '?') {
					/* PHP */
					
					nodeend = rtb.Text.IndexOf( "?>", nodestart );
					// The PHP range starts after '<?php' or '<?' and ends one character before the
					// '?' of '?>'. Example: in <?php echo 1; ?> the scan covers 5 to 12, and
					// nodeend moves from the '?' at 14 to the '>' at 15.
					scriptHighlighter.HighlightPhp( rtb, (rtb.Text.Substring( nodestart ).StartsWith("<?php") ? nodestart + 5 : nodestart + 2), (nodeend == -1 ? rtb.Text.Length : nodeend - 1) );
					
					if (nodeend == -1)
						break;
					
					nodeend += 1;
				} else {
					rtb.SelectionColor = Color.FromArgb( 0x00, 0x99, 0x00 );
				}
				
				pos = nodeend+1;
				
				// Ordinary tags are recognised by reading back the colour just set in the last
				// else branch, so the two colour values must stay identical.
				if (rtb.SelectionColor.R == 0 && rtb.SelectionColor.G == 153 && rtb.SelectionColor.B == 0) {
					int spacepos = rtb.Text.Substring( nodestart, nodeend - nodestart ).IndexOf(' ');
					if (spacepos != -1) {
						/* node attributes */
						
						rtb.Select( nodestart + (rtb.Text[nodestart+1] == '/' ? 2 : 1), spacepos - (rtb.Text[nodestart+1] == '/' ? 2 : 1) );
						rtb.SelectionColor = Color.Black;
						if ((check && (rtb.Text[nodestart+1] == '/' ? htmlTags.Contains( rtb.Text.Substring( nodestart + 2, spacepos - 2 ) ) : htmlTags.Contains( rtb.Text.Substring( nodestart + 1, spacepos - 1 ) )) ) || !check)
							rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Bold );

						int attrnamestart = 0, attrvaluestart = 0;
						ContentMode mode = ContentMode.BeforeNodeName;
						// Each attribute is a name up to '=', coloured together with the '=',
						// followed by a value from one double quote to the next; single-quoted or
						// unquoted values keep their colour.
						for (int i = nodestart + spacepos; i < nodeend; i++) {
							switch (mode) {
								case ContentMode.BeforeNodeName:
									if (!Char.IsWhiteSpace( rtb.Text[i] )) {
										attrnamestart = i;
										mode++;
									}
									break;
								case ContentMode.NodeName:
									if (rtb.Text[i] == '=') {
										rtb.Select( attrnamestart, (i - attrnamestart)+1 );
										if ((check && htmlAttributes.Contains( rtb.Text.Substring( attrnamestart, i - attrnamestart ) )) || !check)
											rtb.SelectionColor = Color.FromArgb( 0x00, 0x00, 0x66 );
										else
											rtb.SelectionColor = Color.Black;
										mode++;
									}
									break;
								case ContentMode.AfterNodeName:
									if (rtb.Text[i] == '\"') {
										attrvaluestart = i;
										mode++;
									}
									break;
								case ContentMode.NodeContent:
									if (rtb.Text[i] == '\"') {
										rtb.Select( attrvaluestart, (i - attrvaluestart)+1 );
										rtb.SelectionColor = Color.FromArgb( 0xFF, 0x00, 0x00 );
										mode = ContentMode.BeforeNodeName;
									}
									break;
							}
						}
					} else {
						/* node content */
						
						rtb.Select( nodestart + (rtb.Text[nodestart+1] == '/' ? 2 : 1), nodeend - nodestart - (rtb.Text[nodestart+1] == '/' ? 2 : 1) );
						
						rtb.SelectionColor = Color.Black;
						if ((check && (rtb.Text[nodestart+1] == '/' ? htmlTags.Contains( rtb.Text.Substring( nodestart + 2, nodeend - nodestart - 2 ) ) : htmlTags.Contains( rtb.Text.Substring( nodestart + 1, nodeend - nodestart - 1 ) )) ) || !check)
							rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Bold );
						
						continue;
					}
				}
			}
		}
		
		public void HighlightXml(RichTextBox rtb)
		{
			BackgroundHighlighting(rtb, false);
		}
		
		public void HighlightHtml(RichTextBox rtb)
		{
			BackgroundHighlighting(rtb, true);
		}
	}
}
