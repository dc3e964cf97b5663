/*
 * Drives the htaccess generator form through its controls and checks the files it writes, then
 * reads the shipped HTML card set back with BinaryFormatter. The first test fills the form,
 * answers each modal dialog through a callback, and compares the generated .htaccess and .htpasswd
 * line for line, first with Basic and then with Digest authentication. The second test points the
 * output at a folder that does not exist and checks that it stays absent. The third checks the
 * card set's term and that its cards carry text.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using QUANOTIA.SubPrograms;
using QUANOTIA.Vocabulary;
using Xunit;

public class SubProgramTests
{
    /// <summary>
    /// Builds each expected Basic password entry from the plain password: the SHA-1 of its UTF-8
    /// bytes, Base64-encoded and prefixed with {SHA}, so the test needs no fixed hash per user.
    /// </summary>
    static string Sha(string password)
    {
        using (SHA1 sha = SHA1.Create())
            return "{SHA}" + Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
    }

    [Fact]
    public void HtaccessAndHtpasswdAreGenerated()
    {
        string dir = ProjectTests.NewFolder();
        var form = new HtaccessGeneratorForm();
        form.Show();
        FormTests.Find<TextBox>(form, "Block404Value").Text = "/fehler.html";
        FormTests.Find<RadioButton>(form, "Block500Text").Checked = true;
        FormTests.Find<TextBox>(form, "Block500Value").Text = "Serverfehler";
        // The empty middle line is expected to be dropped, since the expected .htaccess holds only
        // two Deny lines.
        FormTests.Find<TextBox>(form, "BlockForbiddenValue").Lines = new[] { "192.0.2.7", "", "spam.example" };
        FormTests.Find<RadioButton>(form, "BlockCgiForbidden").Checked = true;
        FormTests.Find<RadioButton>(form, "BlockViewNoView").Checked = true;
        FormTests.Find<CheckBox>(form, "BlockCodingUse").Checked = true;
        FormTests.Find<TextBox>(form, "BlockCodingNameValue").Text = "Intern";
        FormTests.Find<TextBox>(form, "BlockCodingPathValue").Text = "/srv/www/";
        FormTests.Find<TextBox>(form, "OutputFolderValue").Text = dir;
        Button users = FormTests.Find<Button>(form, "BlockCodingUserPassword");
        int shown = 0;
        // Both clicks on the user button open the password dialog before Start is clicked, so the
        // callback sees that dialog twice; any other dialog is simply confirmed with OK.
        Modal.Answer(() => { users.PerformClick(); users.PerformClick(); FormTests.Find<Button>(form, "StartButton").PerformClick(); }, f =>
        {
            if (!(f is UserPasswordForm))
            {
                f.DialogResult = DialogResult.OK;
                return true;
            }
            var grid = FormTests.Find<DataGridView>(f, "UserPasswordDataGridView");
            // On the first showing, row 1 gets a password but no name, and the expected files list
            // only anna and bert, so a row without a name is expected to be left out.
            if (shown++ == 0)
            {
                FormTests.Type(grid, 0, 0, "anna");
                FormTests.Type(grid, 0, 1, "geheim");
                FormTests.Type(grid, 1, 1, "ohne Namen");
                FormTests.Type(grid, 2, 0, "bert");
                FormTests.Type(grid, 2, 1, "pw2");
            }
            else
            {
                // Shown again, it holds the list that it kept.
                Assert.Equal("anna bert", string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Take(grid.Rows.Count - 1).Select(r => r.Cells[0].Value)));
            }
            f.DialogResult = DialogResult.OK;
            return true;
        });
        // Exactly two showings, one per click on the user button.
        Assert.Equal(2, shown);
        Assert.Equal(new[] {
            "# generierte Datei durch das", "# Webseiten-Verwaltungs-Programm", "",
            "ErrorDocument 404 /fehler.html", "ErrorDocument 500 \"Serverfehler\"", "",
            "Order allow,deny", "Allow from all", "Deny from 192.0.2.7", "Deny from spam.example", "",
            "Options -ExecCGI -Indexes", "",
            "AuthType Basic", "AuthName \"Intern\"", "AuthUserFile /srv/www/.htpasswd", "require valid-user", "",
            "# End of File", "# Please also refer to the file .htpasswd" }, File.ReadAllLines(Path.Combine(dir, ".htaccess")));
        // The password file is expected to list users in grid order, one name:hash line each.
        Assert.Equal(new[] { "anna:" + Sha("geheim"), "bert:" + Sha("pw2") }, File.ReadAllLines(Path.Combine(dir, ".htpasswd")));
        // Pins the helper itself to a fixed value, so a change in how it hashes would show up
        // here.
        Assert.Equal("{SHA}qUqP5cyxm6YcTAhz05Hph5gvu9M=", Sha("test"));
        // Digest: the server's name for it, and the password file in the htdigest form with the AuthName as realm.
        FormTests.Find<RadioButton>(form, "BlockCodingTypDigest").Checked = true;
        // Start is clicked again on the same form, so the user list entered earlier is still in
        // use for the Digest output.
        Assert.Equal(3, Modal.Close(FormTests.Find<Button>(form, "StartButton").PerformClick));
        Assert.Contains("AuthType Digest", File.ReadAllLines(Path.Combine(dir, ".htaccess")));
        Assert.Equal(new[] { "anna:Intern:9067d64fc2be0276d8c8abad7fc4b04a", "bert:Intern:4db33f4b315656912a8df7d9fc46feb2" }, File.ReadAllLines(Path.Combine(dir, ".htpasswd")));
        form.Close();
    }

    [Fact]
    public void MissingFolderWritesNothing()
    {
        // The subfolder is never created, so the output path names a folder that does not exist.
        string dir = Path.Combine(ProjectTests.NewFolder(), "fehlt");
        var form = new HtaccessGeneratorForm();
        form.Show();
        FormTests.Find<TextBox>(form, "Block404Value").Text = "/fehler.html";
        FormTests.Find<TextBox>(form, "OutputFolderValue").Text = dir;
        Assert.Equal(1, Modal.Close(FormTests.Find<Button>(form, "StartButton").PerformClick));
        // The generator is expected not to create the missing folder on its own.
        Assert.False(Directory.Exists(dir));
        form.Close();
    }

    [Fact]
    public void ShippedCardSetHoldsCards()
    {
        // The card file is looked up in data/cards next to the assembly that holds CardLanguage,
        // so it must be present in the build output.
        string file = Path.Combine(Path.GetDirectoryName(typeof(CardLanguage).Assembly.Location), "data", "cards", "HTML.bin");
        using (FileStream stream = File.OpenRead(file))
        {
            var set = (CardLanguage)new BinaryFormatter().Deserialize(stream);
            Assert.Equal("HTML", set.Term);
            Assert.True(set.Cards.Length > 1);
            // Assert.All reports each card whose term or description is null or empty.
            Assert.All(set.Cards, c => Assert.False(string.IsNullOrEmpty(c.Term) || string.IsNullOrEmpty(c.Description)));
        }
    }
}
