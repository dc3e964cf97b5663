/*
 * Colours Perl, PHP and JavaScript source in a WinForms RichTextBox by selecting each token and
 * setting its colour and font. The constructor fills one keyword list per language from list files
 * in data\syntax beside the running assembly. One private scanner walks the text character by
 * character. The public methods only choose the language and range: Perl and JavaScript get the
 * whole text, while PHP takes explicit bounds so the XML highlighter can colour just the code
 * between '<?' and '?>'. Each token moves the box's selection, and the selection is not restored
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;

namespace QUANOTIA.Editor.Syntax
{
	public class ScriptHighlighter
	{
		private enum ScriptLanguage
		{
			Perl,
			PHP,
			JavaScript
		}
		
		/// <summary>
		/// Filled by the constructor with one entry per line of its list file; lookups are exact,
		/// case-sensitive whole-word matches.
		/// </summary>
		private List<String> perlKeywords	 	= new List<String>();
		private List<String> phpKeywords 		= new List<String>();
		private List<String> javascriptKeywords = new List<String>();
		
		public ScriptHighlighter()
		{
			// Loading stops at the first failing file, so lists read before it stay filled and the
			// rest stay empty, which leaves those languages without keyword colours.
			try {
				/* directories and files */
				
				String[] perlKeywordFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\perl-keywords.lst" );
				foreach (String keyword in perlKeywordFile) {
					perlKeywords.Add( keyword );
				}
				
				String[] phpKeywordFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\php-keywords.lst" );
				foreach (String keyword in phpKeywordFile) {
					phpKeywords.Add( keyword );
				}
				
				String[] javascriptKeywordFile = File.ReadAllLines( Directory.GetParent( Assembly.GetExecutingAssembly().Location ) + "\\data\\syntax\\javascript-keywords.lst" );
				foreach (String keyword in javascriptKeywordFile) {
					javascriptKeywords.Add( keyword );
				}
			} catch {
				System.Windows.Forms.MessageBox.Show(
						"Beim Laden der Skript-Syntax-Dateien ist ein Fehler aufgetreten. Bitte überprüfen Sie Ihr Dateisystem und kontaktieren Sie falls notwendig den Support!",
						"Fehler beim Laden",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);
			}
		}
		
		private void BackgroundHighlighting(RichTextBox rtb, ScriptLanguage lang)
		{
			BackgroundHighlighting(rtb, lang, 0, rtb.Text.Length);
		}
		
		/// <summary>
		/// Scans [start, stop) and colours strings, Perl heredocs, comments, digits and keywords.
		/// The open-ended cases select stop - pos characters, up to the end of the range.
		/// </summary>
		private void BackgroundHighlighting(RichTextBox rtb, ScriptLanguage lang, int start, int stop)
		{
			// Every branch moves pos forward by at least one character or returns, and that is
			// what ends the loop.
			int pos = start;
			int pos2 = -1;
			bool found = false;
			
			while (pos < stop) {
				if (Char.IsWhiteSpace( rtb.Text[pos] )) {
					pos++;
				} else if (rtb.Text[pos] == '\"' || rtb.Text[pos] == '\'') {
					int strpos = pos+1;
					found = false;
					do {
						// Searches again from just past each match preceded by a backslash, so
						// "a\"b" is coloured as one string. A quote after an even number of
						// backslashes, as in "a\\", closes the string.
						pos2 = (rtb.Text[pos] == '\"' ? rtb.Text.IndexOf('\"', strpos) : rtb.Text.IndexOf('\'', strpos));
						if (pos2 == -1 || (pos2 - pos - rtb.Text.Substring(pos, pos2 - pos).TrimEnd('\\').Length) % 2 == 0) {
							found = true;
						} else {
							strpos = pos2 + 1;
						}
					} while (!found);
					
					// pos2 comes from a search over the whole text, not only the part before stop,
					// so in a PHP range a string that closes after stop is coloured past stop and
					// moves pos beyond it.
					if (pos2 == -1) {
						rtb.Select( pos, stop - pos );
						rtb.SelectionColor = (
								lang == ScriptLanguage.PHP		? Color.FromArgb( 0x00, 0x00, 0xFF ) :
								lang == ScriptLanguage.Perl		? Color.FromArgb( 0xFF, 0x00, 0x00 ) :
								Color.FromArgb( 0x33, 0x66, 0xCC )
							);
						return;
					} else {
						rtb.Select( pos, (pos2 - pos) + 1 );
						rtb.SelectionColor = (
								lang == ScriptLanguage.PHP		? Color.FromArgb( 0x00, 0x00, 0xFF ) :
								lang == ScriptLanguage.Perl		? Color.FromArgb( 0xFF, 0x00, 0x00 ) :
								Color.FromArgb( 0x33, 0x66, 0xCC )
							);
						pos = pos2 + 1;
					}
				} else if (lang == ScriptLanguage.Perl && rtb.Text.Substring(pos).StartsWith("<<\"EOF\";")) {
					// Only the exact marker <<"EOF"; is recognised, and the search for the closing
					// EOF starts after its eight characters. Example: a marker at 10 is searched
					// from 18, and an EOF at 40 colours 10 to 42, with scanning resuming at 43.
					pos2 = rtb.Text.IndexOf("EOF", pos + 8);
					if (pos2 == -1) {
						rtb.Select( pos, stop - pos );
						rtb.SelectionColor = Color.FromArgb( 0xCC, 0x00, 0x00 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						return;
					} else {
						rtb.Select( pos, (pos2 - pos) + 3 );
						rtb.SelectionColor = Color.FromArgb( 0xCC, 0x00, 0x00 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						pos = pos2 + 3;
					}
				} else if (lang != ScriptLanguage.JavaScript && rtb.Text[pos] == '#') {
					// The newline after a '#' comment is not coloured; pos = pos2 + 1 skips it.
					pos2 = rtb.Text.IndexOf('\n', pos);
					if (pos2 == -1) {
						rtb.Select( pos, stop - pos );
						rtb.SelectionColor = Color.FromArgb( 0x66, 0x66, 0x66 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						return;
					} else {
						rtb.Select( pos, pos2 - pos );
						rtb.SelectionColor = Color.FromArgb( 0x66, 0x66, 0x66 );
						rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
						pos = pos2 + 1;
					}
				} else if (lang != ScriptLanguage.Perl && rtb.Text[pos] == '/' && rtb.Text.Length-1 >= pos+1) {
					if (rtb.Text[pos+1] == '/' || rtb.Text[pos+1] == '*') {
						pos2 = (rtb.Text[pos+1] == '/' ? rtb.Text.IndexOf('\n', pos) : rtb.Text.IndexOf("*/", pos+1));
						if (pos2 == -1) {
							rtb.Select( pos, stop - pos );
							rtb.SelectionColor = (lang == ScriptLanguage.JavaScript ? Color.FromArgb( 0x66, 0x66, 0x66 ) : Color.FromArgb( 0x00, 0x66, 0x00 ));
							rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
							return;
						} else {
							rtb.Select( pos, (pos2 - pos) + (rtb.Text[pos+1] == '/' ? 0 : 2) );
							rtb.SelectionColor = (lang == ScriptLanguage.JavaScript ? Color.FromArgb( 0x66, 0x66, 0x66 ) : Color.FromArgb( 0x00, 0x66, 0x00 ));
							rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Italic );
							pos = pos2 + (rtb.Text[pos+1] == '/' ? 0 : 1);
						}
					}
					pos++;
				} else if (Char.IsNumber( rtb.Text[pos] )) {
					// Non-keyword words advance one character at a time, so a digit inside an
					// identifier such as x1 is also coloured here.
					rtb.Select( pos, 1 );
					rtb.SelectionColor = (lang != ScriptLanguage.JavaScript ? Color.FromArgb( 0xCC, 0x66, 0xCC ) : Color.FromArgb( 0xCC, 0x00, 0x00 ));
					pos++;
				} else {
					// A word ends at the nearest space, CR, LF, tab, '{' or '('. With no space
					// after pos, it ends at one of the others or at the end of the range.
					pos2 = rtb.Text.IndexOf(' ', pos+1);
					if (pos2 == -1)
						pos2 = stop;
					if (rtb.Text.IndexOf( '\r', pos+1 ) < pos2 && rtb.Text.IndexOf( '\r', pos+1 ) != -1)
						pos2 = rtb.Text.IndexOf( '\r', pos+1 );
					if (rtb.Text.IndexOf( '\n', pos+1 ) < pos2 && rtb.Text.IndexOf( '\n', pos+1 ) != -1)
						pos2 = rtb.Text.IndexOf( '\n', pos+1 );
					if (rtb.Text.IndexOf( '\t', pos+1 ) < pos2 && rtb.Text.IndexOf( '\t', pos+1 ) != -1)
						pos2 = rtb.Text.IndexOf( '\t', pos+1 );
					if (rtb.Text.IndexOf( '{', pos+1 ) < pos2 && rtb.Text.IndexOf( '{', pos+1 ) != -1)
						pos2 = rtb.Text.IndexOf( '{', pos+1 );
					if (rtb.Text.IndexOf( '(', pos+1 ) < pos2 && rtb.Text.IndexOf( '(', pos+1 ) != -1)
						pos2 = rtb.Text.IndexOf( '(', pos+1 );
					if (
							lang == ScriptLanguage.PHP			? phpKeywords.Contains( rtb.Text.Substring( pos, pos2 - pos ) ) :
							lang == ScriptLanguage.Perl			? perlKeywords.Contains( rtb.Text.Substring( pos, pos2 - pos ) ) :
							javascriptKeywords.Contains( rtb.Text.Substring( pos, pos2 - pos ) )
						) {
						// A keyword counts only at the start of the text or after whitespace, so
						// the 'if' inside 'xif', reached while pos steps through the word, stays
						// plain. On a match pos goes to the delimiter, and the pos++ below skips
						// it.
						if (pos == 0 || Char.IsWhiteSpace(rtb.Text[pos-1])) {
							rtb.Select( pos, pos2 - pos );
							rtb.SelectionColor = (lang != ScriptLanguage.JavaScript ? Color.FromArgb( 0xB1, 0xB1, 0x00 ) : Color.FromArgb( 0x00, 0x00, 0x66 ));
							if (lang == ScriptLanguage.JavaScript)
								rtb.SelectionFont = new Font( rtb.SelectionFont, FontStyle.Bold );
							pos = pos2;
						}
					}
					pos++;
				}
			}
		}
		
		public void HighlightPerl(RichTextBox rtb)
		{
			BackgroundHighlighting(rtb, ScriptLanguage.Perl);
		}
		/// <summary>
		/// Scans [start, stop). stop may equal the text length but not exceed it, because
		/// characters up to stop - 1 are read.
		/// </summary>
		public void HighlightPhp(RichTextBox rtb, int start, int stop)
		{
			BackgroundHighlighting(rtb, ScriptLanguage.PHP, start, stop);
		}
		public void HighlightJavascript(RichTextBox rtb)
		{
			BackgroundHighlighting(rtb, ScriptLanguage.JavaScript);
		}
	}
}
