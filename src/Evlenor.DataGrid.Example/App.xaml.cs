using System.Windows;

namespace Evlenor.DataGrid.Example
{
	public partial class App : Application
	{
	}
}
