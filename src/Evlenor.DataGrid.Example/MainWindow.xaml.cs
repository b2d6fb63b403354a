/*
 * Fills a DataGrid with three Student rows when the window loads, and lets event handlers act on
 * that grid. A header check box sets the check box in column 0 of every generated row. A combo box
 * filters the rows by sex, one button shows the address text of the selected row, and another
 * renames the selected student. The students list is shared by all of these: it is the grid's
 * ItemsSource, and it is also the source whose default view gets filtered.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Evlenor.DataGrid.Example
{
	public partial class MainWindow : Window
	{
		private ICollectionView view;
		private List<Student> students = new List<Student>();

		public MainWindow()
		{
			InitializeComponent();
		}

		private void Window_Loaded_1(object sender, RoutedEventArgs e)
		{
			SolidColorBrush blue = new SolidColorBrush(Color.FromRgb(0, 0, 255));
			SolidColorBrush yellow = new SolidColorBrush(Color.FromRgb(255, 255, 0));
			students.Add(new Student { Name = "张三", Address = "长江路1号", FillColor = blue, IsBoy = true, IsGirl = false });
			students.Add(new Student { Name = "李四", Address = "长江路2号", FillColor = blue, IsBoy = true, IsGirl = false });
			students.Add(new Student { Name = "王五", Address = "长江路3号", FillColor = yellow, IsBoy = false, IsGirl = true });

			// Assigning the same list again would not count as a change, so clearing first makes
			// the grid rebind; each Loaded call also appends three more students.
			dataGrid.ItemsSource = null;
			dataGrid.ItemsSource = students;
		}

		private void CheckBox_Click_1(object sender, RoutedEventArgs e)
		{
			ChangeIsChecked((sender as CheckBox).IsChecked.Value);
		}

		private void ChangeIsChecked(bool value)
		{
			// ContainerFromIndex returns null for rows whose containers have not been generated,
			// for example rows scrolled out of view under virtualization, so those rows are
			// skipped and keep their state.
			for (int i = 0; i < dataGrid.Items.Count; i++)
			{
				//先获取container
				DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(i);
				if (row != null)
				{
					//根据列索引号获取元素
					FrameworkElement element = dataGrid.Columns[0].GetCellContent(row);
					if (element != null)
					{
						CheckBox oneCheckBox = element as CheckBox;
						// The check box is written only when its state differs from the target
						// value.
						if (oneCheckBox.IsChecked.Value != value)
						{
							oneCheckBox.IsChecked = value;
						}
					}
				}
			}
		}

		private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
		{
			// The grid displays the default view of the list it is bound to, so a filter set here
			// changes which rows appear.
			view = CollectionViewSource.GetDefaultView(students);
			// Index 0 shows every student, 1 shows boys and 2 shows girls; any other index, such
			// as -1, keeps the previous filter.
			switch ((sender as ComboBox).SelectedIndex)
			{
				case 0:
					view.Filter = x => true;
					break;
				case 1:
					view.Filter = x => (x as Student).IsBoy;
					break;
				case 2:
					view.Filter = x => (x as Student).IsGirl;
					break;
			}
		}

		private void Button_Click_1(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedIndex < 0)
			{
				return;
			}

			// Column 4 has to be the template column whose cell template contains a Grid named
			// "address" with the TextBox as its first child.
			DataGridTemplateColumn column = dataGrid.Columns[4] as DataGridTemplateColumn;
			FrameworkElement element = column.GetCellContent(dataGrid.Items[dataGrid.SelectedIndex]);
			Grid grid = column.CellTemplate.FindName("address", element) as Grid;
			if (grid != null)
			{
				TextBox textBox = grid.Children[0] as TextBox;
				MessageBox.Show(textBox.Text);
			}
		}

		private void Button_Click_2(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedItem == null)
			{
				return;
			}

			// Name raises PropertyChanged, so the bound name cell shows "update" at once.
			Student student = dataGrid.SelectedItem as Student;
			student.Name = "update";
		}
	}
}
