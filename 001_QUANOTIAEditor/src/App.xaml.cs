/*
 * Blocks direct launch: at startup it shows a warning that the editor is only used through the
 * main application, then exits the process with code 0.
 */
using System;
using System.Windows;

namespace QUANOTIA.Editor
{
	/// <summary>
	/// Interaktionslogik für "App.xaml"
	/// </summary>
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			MessageBox.Show(
					"Das Programm kann nicht direkt gestartet werden, da die Datei über die Haupt-Anwendung verwendet wird!",
					"Direkter Zurgriff verweigert",
					MessageBoxButton.OK,
					MessageBoxImage.Exclamation
				);
			Environment.Exit( 0 );
		}
	}
}
