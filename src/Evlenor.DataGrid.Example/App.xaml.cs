/*
 * Opens Window1.xaml instead of the default StartupUri when the first command-line argument is
 * exactly "Window1".
 */
using System;
using System.Windows;

namespace Evlenor.DataGrid.Example
{
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			if (e.Args.Length > 0 && e.Args[0] == "Window1")
			{
				StartupUri = new Uri("Window1.xaml", UriKind.Relative);
			}
			base.OnStartup(e);
		}
	}
}
