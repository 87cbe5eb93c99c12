// Stand-in for the Telerik Testing Framework, which no registry serves: the members that
// MainWindowTests calls, driving the screen through Windows UI Automation and the mouse.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Automation;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.ObjectModel;
using ArtOfTest.WebAii.Wpf;
using static System.Windows.Automation.AutomationElement;

namespace ArtOfTest.WebAii.Controls.HtmlControls
{
}

namespace ArtOfTest.WebAii.ObjectModel
{
    public class Element
    {
        internal AutomationElement Target;

        public Find Find => new Find(Target);

        public UserActions User => new UserActions(Target);

        public string Text
        {
            get => Target.TryGetCurrentPattern(ValuePattern.Pattern, out object value) ? ((ValuePattern)value).Current.Value : Target.Current.Name;
            set => ((ValuePattern)Target.GetCurrentPattern(ValuePattern.Pattern)).SetValue(value);
        }

        protected T[] All<T>(TreeScope scope, AutomationProperty property, object value) where T : Element, new() =>
            Target.FindAll(scope, new PropertyCondition(property, value)).Cast<AutomationElement>().Select(e => new T { Target = e }).ToArray();
    }

    public class Find(AutomationElement root)
    {
        public T ByName<T>(string name) where T : Element, new() =>
            new T { Target = Manager.WaitFor(() => root.FindFirst(TreeScope.Descendants, new PropertyCondition(AutomationIdProperty, name))) };
    }

    public class UserActions(AutomationElement target)
    {
        [DllImport("user32.dll")]
        static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        static extern void mouse_event(uint flags, int dx, int dy, uint data, UIntPtr extraInfo);

        const uint LeftDown = 2, LeftUp = 4;

        public void Click(MouseClickType type = MouseClickType.LeftClick)
        {
            var point = target.GetClickablePoint();
            SetCursorPos((int)point.X, (int)point.Y);
            for (int i = type == MouseClickType.DoubleClick ? 2 : 1; i > 0; i--)
            {
                mouse_event(LeftDown, 0, 0, 0, 0);
                mouse_event(LeftUp, 0, 0, 0, 0);
            }
        }
    }
}

namespace ArtOfTest.WebAii.Core
{
    public enum MouseClickType
    {
        LeftClick,
        DoubleClick
    }

    public class Manager
    {
        internal static readonly List<Process> Launched = new();

        public WpfApplication LaunchNewApplication(string path)
        {
            var process = Process.Start(Path.Combine(AppContext.BaseDirectory, path));
            Launched.Add(process);
            return new WpfApplication(process);
        }

        internal static T WaitFor<T>(Func<T> find)
        {
            for (var stop = DateTime.Now.AddSeconds(10); DateTime.Now < stop; Thread.Sleep(100))
            {
                if (find() is T found)
                {
                    return found;
                }
            }
            throw new TimeoutException();
        }
    }
}

namespace ArtOfTest.WebAii.Wpf
{
    public class WpfApplication(Process process)
    {
        // At launch the main window is the only one.
        public Element MainWindow { get; } = Window(new PropertyCondition(ProcessIdProperty, process.Id));

        public Element WaitForWindow(string name) =>
            Window(new AndCondition(new PropertyCondition(ProcessIdProperty, process.Id), new PropertyCondition(NameProperty, name)));

        static Element Window(Condition condition) =>
            new Element { Target = Manager.WaitFor(() => RootElement.FindFirst(TreeScope.Children, condition)) };
    }
}

namespace ArtOfTest.WebAii.TestTemplates
{
    public class BaseWpfTest
    {
        public Manager Manager { get; private set; }

        public void Initialize() => Manager = new Manager();

        public void CleanUp() => Manager = null;

        public static void ShutDown() => Manager.Launched.ForEach(process => process.Kill());
    }
}

namespace ArtOfTest.WebAii.Controls.Xaml.Wpf
{
    public class Button : Element { }
}

namespace Telerik.WebAii.Controls.Xaml.Wpf
{
    public class RadGridView : Element
    {
        public GridRow[] Rows => All<GridRow>(TreeScope.Children, ControlTypeProperty, ControlType.DataItem);
    }

    public class GridRow : Element
    {
        public GridCell[] Cells => All<GridCell>(TreeScope.Children, IsGridItemPatternAvailableProperty, true);
    }

    public class GridCell : Element
    {
        public CheckBox Checkbox => All<CheckBox>(TreeScope.Descendants, ControlTypeProperty, ControlType.CheckBox)[0];
    }

    public class CheckBox : Element
    {
        TogglePattern Toggle => (TogglePattern)Target.GetCurrentPattern(TogglePattern.Pattern);

        public bool? IsChecked => Toggle.Current.ToggleState is var state && state != ToggleState.Indeterminate ? state == ToggleState.On : null;

        public void Check(bool check)
        {
            for (int i = 0; i < 3 && IsChecked != check; i++)
            {
                Toggle.Toggle();
            }
        }
    }

    public class RadMaskedTextBox : Element
    {
        public void SetFocus() => Target.SetFocus();
    }

    public class RadComboBox : Element
    {
        public Element[] ItemElements => All<Element>(TreeScope.Descendants, ControlTypeProperty, ControlType.ListItem);

        public int SelectedIndex => Array.FindIndex(ItemElements, item => (bool)item.Target.GetCurrentPropertyValue(SelectionItemPattern.IsSelectedProperty));

        public void SelectItem(string text)
        {
            var list = (ExpandCollapsePattern)Target.GetCurrentPattern(ExpandCollapsePattern.Pattern);
            list.Expand();
            var item = Manager.WaitFor(() => ItemElements.FirstOrDefault(element => element.Text == text));
            ((SelectionItemPattern)item.Target.GetCurrentPattern(SelectionItemPattern.Pattern)).Select();
            list.Collapse();
        }
    }
}
