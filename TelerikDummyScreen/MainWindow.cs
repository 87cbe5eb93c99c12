/*
 * Shows a WPF window that serves as a test target: a two-row grid, a Phone text box, a popup
 * button and a combo box whose first item is empty. Each control's Name becomes its UI Automation
 * id, which is how automation finds it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TelerikDummyScreen
{
    /// <summary>
    /// When the grid generates its own columns, the bool Selected property becomes a check-box
    /// column beside Name.
    /// </summary>
    public class PopupResult
    {
        public bool Selected { get; set; }
        public string Name { get; set; }
    }

    public class MainWindow : Window
    {
        [STAThread]
        public static void Main()
        {
            new Application().Run(new MainWindow());
        }

        public MainWindow()
        {
            var launchPopup = new Button { Name = "LaunchPopup", Content = "Popup" };
            // Every click opens a new PopupWindow, and earlier ones stay open.
            launchPopup.Click += (sender, e) => new Window
            {
                Title = "PopupWindow",
                Content = new DataGrid { Name = "popupResults", ItemsSource = new[] { new PopupResult { Name = "Test1" } } }
            }.Show();
            Content = new StackPanel
            {
                Children =
                {
                    new DataGrid { Name = "_searchResults", ItemsSource = new[] { new { Name = "Test1" }, new { Name = "Test2" } } },
                    new TextBox { Name = "Phone" },
                    launchPopup,
                    new ComboBox { Name = "TestCombo", ItemsSource = new[] { "", "Test1", "Test2" } }
                }
            };
        }
    }
}
