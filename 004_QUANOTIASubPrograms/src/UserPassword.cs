namespace QUANOTIA.SubPrograms
{
	/// <summary>
	/// Benutzer und Passwort für die .htpasswd
	/// </summary>
	public class UserPassword
	{
		public string Username { get; set; }

		public string Password { get; set; }
	}
}
