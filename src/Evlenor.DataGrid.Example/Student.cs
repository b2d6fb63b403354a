/*
 * Row model for both windows' grids. Only Name raises PropertyChanged, so code changes to the
 * other properties do not refresh cells that are already shown.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace Evlenor.DataGrid.Example
{
	internal class Student : INotifyPropertyChanged
	{
		private string name;

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The event fires on every assignment, even when the value does not change.
		/// </summary>
		public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }

		public string Address { get; set; }

		public SolidColorBrush FillColor { get; set; }

		public bool IsBoy { get; set; }

		public bool IsGirl { get; set; }
	}
}
