/*
 * Colours CSS in a WinForms RichTextBox: comments, @media headers, selectors, property names and
 * values. The constructor fills the tag, property-name, keyword and pseudo-class lists from files
 * in data\syntax beside the running assembly. HighlightCss walks the text once and passes each
 * selector to CheckNames. It then runs the declaration block through a small state machine that
 * bolds known property names and passes each value ended by ';' to CheckValues, which tries
 * keyword, number and hex colour in turn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace QUANOTIA.Editor.Syntax
{
	public class StyleHighlighter
	{
		/// <summary>
		/// Declaration-scan states: before a name, inside it up to ':', before the value, inside it
		/// up to ';'. The code steps through them with ++, so the member order must stay as
		/// declared.
		/// </summary>
		private enum BlockMode
		{
			BeforeName,
			InName,
			BeforeValue,
			InValue
		}

		private List<String> htmlTags 	= new List<String>();
		private List<String> cssNames 	= new List<String>();
		private List<String> cssKeywords = new List<String>();
		private List<String> cssPseudo 	= new List<String>();
		
		public StyleHighlighter()
		{
			// Loading stops at the first failing file; lists read earlier stay filled and later
			// ones stay empty.
			try {
				/* directories and files */

				String[] htmlTagFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\html-tags.lst" );
				foreach (String tag in htmlTagFile) {
					htmlTags.Add( tag );
				}

				String[] cssNamesFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\css-names.lst" );
				foreach (String tag in cssNamesFile) {
					cssNames.Add( tag );
				}
				
				String[] cssKeywordsFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\css-keywords.lst" );
				foreach (String tag in cssKeywordsFile) {
					cssKeywords.Add( tag );
				}
				
				String[] cssPseudoFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\css-pseudo.lst" );
				foreach (String tag in cssPseudoFile) {
					cssPseudo.Add( tag );
				}
			} catch {
				System.Windows.Forms.MessageBox.Show(
						"Beim Laden der CSS-Syntax-Dateien ist ein Fehler aufgetreten. Bitte überprüfen Sie Ihr Dateisystem und kontaktieren Sie falls notwendig den Support!",
						"Fehler beim Laden",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
			}
		}
		
		public void HighlightCss(RichTextBox rtb)
		{
			int pos = 0, pos2;
			// mediaEnd is the '}' that closes the last @media block. blockPos and blockEnd span a
			// declaration block from its '{' to the character before its '}', and -1 means there
			// is none.
			int mediaEnd = -1;
			int blockPos = -1, blockEnd = -1;
			
			int namePos = -1;
			int valuePos = 0;
			
			while (pos < rtb.Text.Length) {
				if (Char.IsWhiteSpace( rtb.Text[pos] )) {
					pos++;
				} else if (rtb.Text[pos] == '/' && rtb.Text.Length-1 >= pos+1 && rtb.Text[pos+1] == '*') {
					/* Kommentar */
					
					pos2 = rtb.Text.IndexOf( "*/", pos+1 );
					if (pos2 == -1) {
						rtb.Select( pos, rtb.Text.Length - pos );
						rtb.SelectionColor = Color.FromArgb( 0x80, 0x80, 0x80 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						return;
					} else {
						rtb.Select( pos, (pos2 - pos) + 2 );
						rtb.SelectionColor = Color.FromArgb( 0x80, 0x80, 0x80 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						pos = pos2 + 2;
					}
				} else {
					// pos > mediaEnd stops an '@media ' inside an already handled media block from
					// being taken as a new one.
					if (rtb.Text.Substring(pos).StartsWith("@media ") && pos > mediaEnd) {
						pos2 = pos;
						pos += 6;
						int newpos = pos;
						int origs = 0;
						int ends = 0;
						// Brace counting finds the '}' that matches the first '{', and pos stays
						// just after that '{' so the nested rules are scanned next. Example: for
						// '@media screen {' at 0, the '{' is at 14, pos becomes 15, and 15 - 0 - 2
						// = 13 characters, '@media screen', are coloured. If the braces never
						// balance, nothing is coloured.
						for (; newpos < rtb.Text.Length; newpos++) {
							if (rtb.Text[newpos] == '{') {
								if (origs == 0)
									pos = newpos+1;
								
								origs++;
							} else if (rtb.Text[newpos] == '}') {
								ends++;
							}
							
							if (ends == origs && origs != 0) {
								mediaEnd = newpos;
								rtb.Select( pos2, pos - pos2 - 2 );
								rtb.SelectionColor = Color.FromArgb( 0xA1, 0xA1, 0x00 );
								break;
							}
						}
					} else if (rtb.Text[pos] == '#' || rtb.Text[pos] == '.' || Char.IsLetter( rtb.Text[pos] ) || rtb.Text[pos] == '-') {
						// A selector runs up to the next '{'; when none is left, this character is
						// skipped like plain text.
						pos2 = rtb.Text.IndexOf( '{', pos );
						if (pos2 == -1) {
							pos++;
							continue;
						}
						
						CheckNames( rtb, pos, pos2 );
						
						blockPos = pos2;
						pos2 = rtb.Text.IndexOf( '}', pos2 );
						
						// Without a '}' the block ends at the second-last character. The pos =
						// blockEnd + 2 below lands just after the '}': for 'a{b:c;}', '{' is at 1,
						// '}' at 6, blockEnd is 5 and pos becomes 7.
						blockEnd = (pos2 == -1 ? rtb.Text.Length-1 : pos2) - 1;
					} else {
						pos++;
					}
					
					if (blockPos != -1 && blockEnd != -1) {
						BlockMode currentMode = BlockMode.BeforeName;
						for (int i = blockPos; i <= blockEnd; i++) {
							if (!Char.IsWhiteSpace( rtb.Text[i] )) {								
								if (rtb.Text[i] == '/' && rtb.Text.Length-1 >= i+1 && rtb.Text[i+1] == '*') {
									/* Kommentar */
									
									pos2 = rtb.Text.IndexOf( "*/", i+1 );
									if (pos2 == -1) {
										rtb.Select( i, rtb.Text.Length - i );
										rtb.SelectionColor = Color.FromArgb( 0x80, 0x80, 0x80 );
										rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
										return;
									} else {
										rtb.Select( i, (pos2 - i) + 2 );
										rtb.SelectionColor = Color.FromArgb( 0x80, 0x80, 0x80 );
										rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
										i = pos2 + 1;
									}
								} else {
									switch (currentMode) {
										case BlockMode.BeforeName:
											if (Char.IsLetter( rtb.Text[i] ) || rtb.Text[i] == '-') {
												namePos = i;
												currentMode++;
											}
											break;
										case BlockMode.InName:
											if (rtb.Text[i] == ':') {
												String name = rtb.Text.Substring( namePos, i - namePos ).TrimEnd();
												if (cssNames.Contains( name )) {
													rtb.Select( namePos, name.Length );
													rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Bold );
												}
												currentMode++;
											}
											break;
										case BlockMode.BeforeValue:
											if (rtb.Text[i] == ';') { // fehler durch ignoriertes endzeichen
												currentMode = BlockMode.BeforeName;
											} else {
												valuePos = i;
												currentMode++;
											}
											break;
										case BlockMode.InValue:
											// Only a value closed by ';' reaches CheckValues, so a
											// last declaration with no ';' before '}' keeps its
											// default colours.
											if (rtb.Text[i] == ';') {
												CheckValues( rtb, valuePos, i );
												
												currentMode = BlockMode.BeforeName;
											}
											break;
									}
								}
							}
						}
						
						pos = blockEnd + 2;
						blockPos = blockEnd = -1;
					}
				}
			}
		}
		
		/// <summary>
		/// Split removes one separator per gap, so each part advances splitpos by its length plus
		/// one, empty parts included, which keeps the offsets aligned with the text. Example: 'h1,
		/// a:hover' gives 'h1' at 0, then '', then 'a:hover' at 4.
		/// </summary>
		private void CheckNames(RichTextBox rtb, int start, int stop)
		{
			String[] split = rtb.Text.Substring( start, stop - start ).Split( new char[] { ' ', ',' } );
			int splitpos = 0;
			String[] splitpart;
			foreach (String part in split) {
				if (part != "") {
					if (part.StartsWith("#")) {
						/* ID-Selektor */

						rtb.Select( start + splitpos, part.Length );
						rtb.SelectionColor = Color.FromArgb( 0x33, 0x99, 0x33 );
					} else if (part.StartsWith(".")) {
						/* class-Selektor */
						
						rtb.Select( start + splitpos, part.Length );
						rtb.SelectionColor = Color.FromArgb( 0x66, 0x66, 0xFF );
					} else {
						// Text after the first ':' counts as a pseudo-class and is coloured
						// together with its colon, but only when the part before it is a known
						// tag, as in a:hover.
						splitpart = (part.Contains( ":" ) ? part.Split( new char[] { ':' } ) : new String[] { part });
						
						if (splitpart.Length > 0 && htmlTags.Contains( splitpart[0] )) {
							rtb.Select( start + splitpos, splitpart[0].Length );
							rtb.SelectionColor = Color.FromArgb( 0xB4, 0x00, 0xB4 );
							if (splitpart.Length > 1 && cssPseudo.Contains( splitpart[1] )) {
								rtb.Select( start + splitpos + splitpart[0].Length, splitpart[1].Length + 1 );
								rtb.SelectionColor = Color.FromArgb( 0x33, 0x33, 0xFF );
							}
						}
					}
				}
				
				splitpos += part.Length + 1;
			}
		}
		
		/// <summary>
		/// Uses the same offset scheme as CheckNames, with space as the only separator; the first
		/// test that matches decides the colour.
		/// </summary>
		private void CheckValues(RichTextBox rtb, int start, int stop)
		{
			String[] split = rtb.Text.Substring( start, stop - start ).Split( new char[] { ' ' } );
			int splitpos = 0;
			foreach (String part in split) {
				if (part != "") {
					if (cssKeywords.Contains( part )) {
						rtb.Select( start + splitpos, part.Length );
						rtb.SelectionColor = Color.FromArgb( 0x99, 0x33, 0x33 );
					} else if (CheckValueNumber( part )) {
						rtb.Select( start + splitpos, part.Length );
						rtb.SelectionColor = Color.FromArgb( 0xCC, 0x66, 0xCC );
					} else if (CheckValueHex( part )) {
						rtb.Select( start + splitpos, part.Length );
						rtb.SelectionColor = Color.FromArgb( 0x33, 0x99, 0x33 );
					}
				}
				
				splitpos += part.Length + 1;
			}
		}
		
		private bool CheckValueNumber(String data)
		{
			// Only the unit at the end is removed, so "12px" becomes "12" before parsing.
			data = (data.EndsWith("px") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("%") ? data.Remove( data.Length - 1 ) : (
						data.EndsWith("cm") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("mm") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("in") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("pc") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("pt") ? data.Remove( data.Length - 2 ) : (
						data.EndsWith("em") ? data.Remove( data.Length - 2 ) :
						data
					))))))));
			
			Double tmp;
			// What is left must parse as a Double in the current culture's number format; a bare
			// unit such as 'px' leaves an empty string and fails.
			return Double.TryParse( data, out tmp );
		}
		
		private bool CheckValueHex(String data)
		{
			if (!data.StartsWith("#")) {
				return false;
			}
			
			int tmp;
			// The text after '#' must be hex digits that fit an Int32, so '#fff' and '#ffffff'
			// pass while '#' alone or '#ggg' fails.
			return Int32.TryParse( data.Substring( 1 ), NumberStyles.HexNumber, new CultureInfo( "de-DE" ), out tmp );
		}
	}
}
