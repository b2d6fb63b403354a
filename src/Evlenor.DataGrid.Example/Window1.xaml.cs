/*
 * Behaves like MainWindow, but builds its five DataGrid columns in code on Loaded before filling
 * the list. The columns are a check box, a coloured dot, the name, a pair of sex radio buttons,
 * and an address with a button. The order of CreateColumns fixes the indexes the handlers rely on:
 * ChangeIsChecked reads column 0 and Button_Click_1 reads column 4. The header check box and the
 * button in each address cell are wired in code to CheckBox_Click_1 and Button_Click_1.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Evlenor.DataGrid.Example
{
	public partial class Window1 : Window
	{
		private ICollectionView view;
		private List<Student> students = new List<Student>();

		public Window1()
		{
			InitializeComponent();
		}

		private void Window_Loaded_1(object sender, RoutedEventArgs e)
		{
			// Columns are added before ItemsSource is set; a second Loaded would add another five
			// columns.
			CreateColumns();

			SolidColorBrush blue = new SolidColorBrush(Color.FromRgb(0, 0, 255));
			SolidColorBrush yellow = new SolidColorBrush(Color.FromRgb(255, 255, 0));
			students.Add(new Student { Name = "张三", Address = "长江路1号", FillColor = blue, IsBoy = true, IsGirl = false });
			students.Add(new Student { Name = "李四", Address = "长江路2号", FillColor = blue, IsBoy = true, IsGirl = false });
			students.Add(new Student { Name = "王五", Address = "长江路3号", FillColor = yellow, IsBoy = false, IsGirl = true });

			dataGrid.ItemsSource = null;
			dataGrid.ItemsSource = students;
		}

		private void CheckBox_Click_1(object sender, RoutedEventArgs e)
		{
			ChangeIsChecked((sender as CheckBox).IsChecked.Value);
		}

		private void ChangeIsChecked(bool value)
		{
			// Same walk as in MainWindow, which works on the column 0 created by
			// CreateColumnCheckBox.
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
			// GetDefaultView returns the view the grid displays, so the filter hides or shows rows
			// immediately.
			view = CollectionViewSource.GetDefaultView(students);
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

			// Index 4 is the column added last by CreateColumnAddress.
			DataGridTemplateColumn column = dataGrid.Columns[4] as DataGridTemplateColumn;
			FrameworkElement element = column.GetCellContent(dataGrid.Items[dataGrid.SelectedIndex]);
			// FindName resolves "address" inside the template instance of the selected row's cell.
			Grid grid = column.CellTemplate.FindName("address", element) as Grid;
			if (grid != null)
			{
				TextBox textBox = grid.Children[0] as TextBox;
				MessageBox.Show(textBox.Text);
			}
		}

		/// <summary>
		/// The call order sets the column indexes 0 to 4.
		/// </summary>
		private void CreateColumns()
		{
			CreateColumnCheckBox();
			CreateColumnEllipse();
			CreateColumnName();
			CreateColumnSex();
			CreateColumnAddress();
		}

		private void CreateColumnCheckBox()
		{
			// No Binding is set, so the cell check boxes are not tied to any Student property and
			// their state lives only in the cells.
			DataGridCheckBoxColumn column = new DataGridCheckBoxColumn();

			CheckBox checkBox = new CheckBox();
			// The header check box drives ChangeIsChecked through CheckBox_Click_1.
			checkBox.Click += CheckBox_Click_1;
			column.Header = checkBox;

			dataGrid.Columns.Add(column);
		}

		private void CreateColumnEllipse()
		{
			DataGridTemplateColumn column = new DataGridTemplateColumn();

			DataTemplate template = new DataTemplate();
			// FrameworkElementFactory describes the template tree, and each cell gets its own
			// Ellipse with Fill bound to the row Student's FillColor.
			FrameworkElementFactory ellipse = new FrameworkElementFactory(typeof(Ellipse));
			// Width and Height are double properties, and FrameworkElementFactory.SetValue rejects
			// a value of the wrong type, so the literals are written as 10.0.
			ellipse.SetValue(WidthProperty, 10.0);
			ellipse.SetValue(HeightProperty, 10.0);
			Binding binding1 = new Binding("FillColor");
			ellipse.SetBinding(Shape.FillProperty, binding1);
			template.VisualTree = ellipse;

			column.CellTemplate = template;

			dataGrid.Columns.Add(column);
		}

		private void CreateColumnName()
		{
			// Width = 100 converts to a DataGridLength of 100 pixels.
			DataGridTextColumn column = new DataGridTextColumn
			{
				Header = "姓名",
				Width = 100,
				Binding = new Binding("Name")
			};

			dataGrid.Columns.Add(column);
		}

		private void CreateColumnSex()
		{
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = "性别",
				Width = 100
			};
		
			DataTemplate template = new DataTemplate();
			FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(StackPanel));
			stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			
			// IsChecked binds two-way by default, so clicking a radio button writes IsBoy or
			// IsGirl back. Both buttons share a parent and so form one group, which means checking
			// one clears the other and writes false to its property.
			FrameworkElementFactory radioBox = new FrameworkElementFactory(typeof(RadioButton));
			radioBox.SetValue(ContentProperty, "男");
			Binding binding1 = new Binding("IsBoy");
			radioBox.SetBinding(ToggleButton.IsCheckedProperty, binding1);

			stackPanel.AppendChild(radioBox);

			radioBox = new FrameworkElementFactory(typeof(RadioButton));
			radioBox.SetValue(ContentProperty, "女");
			Binding binding2 = new Binding("IsGirl");
			radioBox.SetBinding(ToggleButton.IsCheckedProperty, binding2);

			stackPanel.AppendChild(radioBox);

			template.VisualTree = stackPanel;
			column.CellTemplate = template;

			dataGrid.Columns.Add(column);
		}

		private void CreateColumnAddress()
		{
			DataGridTemplateColumn column = new DataGridTemplateColumn
			{
				Header = "住址",
				Width = 200
			};

			var template = new DataTemplate();
			var grid = new FrameworkElementFactory(typeof(Grid));
			// This name is the key Button_Click_1 passes to FindName.
			grid.Name = "address";
			//ColumnDefinition不是UI元素，不能作为Grid的子元素，加载时加入ColumnDefinitions
			grid.AddHandler(LoadedEvent, new RoutedEventHandler((sender, e) =>
			{
				var columnDefinitions = ((Grid)sender).ColumnDefinitions;
				// The count check stops a second pair of columns being added when the cell's Grid
				// raises Loaded again.
				if (columnDefinitions.Count == 0)
				{
					// The 5* and 1* widths split the 200-pixel column about 5:1, roughly 167 and
					// 33 pixels before borders.
					columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
					columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				}
			}));

			var textBox = new FrameworkElementFactory(typeof(TextBox));
			Binding binding1 = new Binding("Address");
			textBox.SetBinding(TextBox.TextProperty, binding1);
			textBox.SetValue(Grid.ColumnProperty, 0);

			var button = new FrameworkElementFactory(typeof(Button));
			button.SetValue(ContentProperty, "Cls");
			button.SetValue(Grid.ColumnProperty, 1);
			// FindResource searches upward from this window and throws if the key is absent; the
			// value is assigned to Template, so it has to be a ControlTemplate.
			button.SetValue(TemplateProperty, FindResource("ButtonStyle"));
			// Button_Click_1 reads the grid's selected row, not the row whose button was clicked.
			button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Button_Click_1));


			// Appending the text box first makes it Children[0], which Button_Click_1 depends on.
			grid.AppendChild(textBox);
			grid.AppendChild(button);

			template.VisualTree = grid;
			column.CellTemplate = template;

			dataGrid.Columns.Add(column);
		}

		private void Button_Click_2(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedItem == null)
			{
				return;
			}

			Student student = dataGrid.SelectedItem as Student;
			// The change notification updates the name column built by CreateColumnName.
			student.Name = "update";
		}
	}
}
