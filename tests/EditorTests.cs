/*
 * Checks the syntax highlighters by colouring text in a RichTextBox and reading back the colour
 * and style of single characters. Each test builds a box with Box and runs one highlighter method
 * on it. It then asserts with At, which selects one character and reports its colour as a
 * six-digit RGB hex string with bold and italic suffixes. The last test checks that SoftwareIcons
 * finds icons and images by name and returns null for an unknown name.
 */
using System.Drawing;
using System.Windows.Forms;
using QUANOTIA.Editor.Syntax;
using QUANOTIA.icons;
using Xunit;

public class EditorTests
{
    static RichTextBox Box(string text)
    {
        return new RichTextBox { Text = text };
    }

    /// <summary>
    /// Colour (RGB) and boldness of the character at the first place of word, plus offset.
    /// </summary>
    static string At(RichTextBox rtb, string word, int offset = 0)
    {
        // IndexOf finds only the first occurrence, so each test picks a word whose first
        // occurrence is the place to check. The offset moves the one-character selection into the
        // word: "plain w" with offset 6 lands on the w.
        rtb.Select(rtb.Text.IndexOf(word) + offset, 1);
        // Masking with 0xFFFFFF drops the alpha byte, so opaque black comes out as "000000". Bold
        // is appended before italic, as in "808080 italic".
        return (rtb.SelectionColor.ToArgb() & 0xFFFFFF).ToString("X6") + (rtb.SelectionFont.Bold ? " bold" : "") + (rtb.SelectionFont.Italic ? " italic" : "");
    }

    [Fact]
    public void HtmlWithPhpColoursTagsAttributesAndCode()
    {
        var rtb = Box("<div class=\"x\"><?php echo 'abc'; if ($a) { } ?></div>\n<b>text</b>");
        // The ScriptHighlighter is handed in through the scriptHighlighter field, and the test
        // expects the PHP string and the if keyword inside the PHP block to get their own colours.
        new XmlHighlighter { scriptHighlighter = new ScriptHighlighter() }.HighlightHtml(rtb);
        Assert.Equal("009900", At(rtb, "<div"));
        // "div" first occurs inside "<div", so this checks the tag name right after the bracket,
        // while the line above checks the bracket itself.
        Assert.Equal("000000 bold", At(rtb, "div"));
        Assert.Equal("000066", At(rtb, "class"));
        Assert.Equal("FF0000", At(rtb, "\"x\""));
        Assert.Equal("0000FF", At(rtb, "'abc'"));
        Assert.Equal("B1B100", At(rtb, "if"));
        // "b>" first occurs in the opening b tag on the second line, so this checks that a tag
        // name after the newline is still bolded.
        Assert.Equal("000000 bold", At(rtb, "b>"));
        Assert.Equal("000000", At(rtb, "text"));
    }

    [Fact]
    public void UnclosedPhpStringStopsAtTheEndOfItsBlock()
    {
        var rtb = Box("<p>a</p><?php echo 'abc ?>\n<b>plain words here</b>");
        new XmlHighlighter { scriptHighlighter = new ScriptHighlighter() }.HighlightHtml(rtb);
        Assert.Equal("0000FF", At(rtb, "'abc"));
        // Offset 6 selects the w of "plain w" on the line after the unclosed string, so plain
        // black there shows that the string colour ended with its PHP block.
        Assert.Equal("000000", At(rtb, "plain w", 6));
    }

    [Fact]
    public void XmlBoldsEveryName()
    {
        var rtb = Box("<!-- c --><own key=\"v\">x</own>");
        // No script highlighter is set here; the XML run bolds a name such as own, which appears
        // in no list.
        new XmlHighlighter().HighlightXml(rtb);
        Assert.Equal("808080 italic", At(rtb, "c --"));
        Assert.Equal("000000 bold", At(rtb, "own"));
        Assert.Equal("000066", At(rtb, "key"));
        Assert.Equal("FF0000", At(rtb, "\"v\""));
    }

    [Fact]
    public void CssColoursSelectorsPropertiesAndValues()
    {
        var rtb = Box("/* c */ a:hover #id .cls { color: red; width: 12px; height: 1px2px; nothing: bold; }\nh1{ color: red; }");
        new StyleHighlighter().HighlightCss(rtb);
        Assert.Equal("808080 italic", At(rtb, "c */"));
        Assert.Equal("B400B4", At(rtb, "a:"));
        Assert.Equal("3333FF", At(rtb, ":hover"));
        Assert.Equal("339933", At(rtb, "#id"));
        Assert.Equal("6666FF", At(rtb, ".cls"));
        Assert.Equal("000000 bold", At(rtb, "color"));
        Assert.Equal("993333", At(rtb, "red"));
        Assert.Equal("CC66CC", At(rtb, "12px"));
        // Only the unit at the end is taken off, so a unit inside the value makes it no number.
        Assert.Equal("000000", At(rtb, "1px2px"));
        // An unknown property name stays plain black, while the known name color above is bold.
        Assert.Equal("000000", At(rtb, "nothing"));
        // A selector right before its brace keeps its last character.
        Assert.Equal("B400B4", At(rtb, "h1{", 1));
    }

    [Fact]
    public void PerlAndJavascriptCommentsAndKeywords()
    {
        var perl = Box("my $x = 1;\n# note\nprint \"a\";\n");
        new ScriptHighlighter().HighlightPerl(perl);
        Assert.Equal("B1B100", At(perl, "my"));
        Assert.Equal("666666 italic", At(perl, "note"));
        Assert.Equal("B1B100", At(perl, "print"));
        Assert.Equal("FF0000", At(perl, "\"a\""));
        // "1" first occurs as the number in the assignment, so this checks the number colour.
        Assert.Equal("CC66CC", At(perl, "1"));

        var js = Box("var a = 'b'; // note\nreturn a;\n/* block */ if (a) {}");
        new ScriptHighlighter().HighlightJavascript(js);
        Assert.Equal("000066 bold", At(js, "var"));
        Assert.Equal("3366CC", At(js, "'b'"));
        Assert.Equal("666666 italic", At(js, "note"));
        Assert.Equal("000066 bold", At(js, "return"));
        Assert.Equal("666666 italic", At(js, "block"));
        // Offset 1 selects the slash that closes the block comment, which shows the comment colour
        // reaching its last character.
        Assert.Equal("666666 italic", At(js, "*/", 1));
    }

    [Fact]
    public void IconsAndImagesByName()
    {
        // Asks for two known names and one unknown name; the unknown name yields null for both the
        // icon and the image.
        Assert.IsType<Icon>(SoftwareIcons.GetIcon("Icon"));
        Assert.Equal(new Size(16, 16), SoftwareIcons.GetImage("Card").Size);
        Assert.Null(SoftwareIcons.GetIcon("Nothing"));
        Assert.Null(SoftwareIcons.GetImage("Nothing"));
    }
}
