using Microsoft.VisualStudio.TestTools.UnitTesting;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.ObjectModel;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Controls.Xaml.Wpf;
using ArtOfTest.WebAii.Wpf;
using ArtOfTest.WebAii.TestTemplates;

using Telerik.WebAii.Controls.Xaml.Wpf;

namespace TelerikDummyScreenTests
{
    /// <summary>
    /// UI tests for the main window.
    /// </summary>
    [TestClass]
    public class MainWindowTests : BaseWpfTest
    {
        WpfApplication wpfApp;

        public MainWindowTests()
        {
        }

        private TestContext testContextInstance = null;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        #region Additional test attributes

        // You can use the following additional attributes as you write your tests:

        // Use ClassInitialize to run code before running the first test in the class
         [ClassInitialize()]
         public static void MyClassInitialize(TestContext testContext) { }

        // Use TestInitialize to run code before running each test
         [TestInitialize()]
         public void MyTestInitialize()
        {
            Initialize();
            wpfApp = Manager.LaunchNewApplication("TelerikDummyScreen.exe");
        }

        // Use TestCleanup to run code after each test has run
         [TestCleanup()]
         public void MyTestCleanup() 
        {
            // CleanUp runs after every test, while ShutDown runs once after the whole class.
            CleanUp();
        }

        // Use ClassCleanup to run code after all tests in a class have run
         [ClassCleanup()]
         public static void MyClassCleanup() 
        {
            // This will close any applications you launched in the test run.
            BaseWpfTest.ShutDown();
        }

        #endregion

        [TestMethod]
        public void CanObserveCellContent()
        {
            var radGrid = wpfApp.MainWindow.Find.ByName<RadGridView>("_searchResults");
            // Rows[0] needs the grid to hold at least one row, or the lookup throws before the
            // assert.
            Assert.AreEqual<string>("Test1", radGrid.Rows[0].Cells[0].Text);
        }

        [TestMethod]
        public void CanPopulateMaskedTextBox()
        {
            var maskedBox = wpfApp.MainWindow.Find.ByName<RadMaskedTextBox>("Phone");
            // The box takes focus first so the masked input receives the text.
            maskedBox.SetFocus();
            string phone = "555-555-0123";
            maskedBox.Text = phone;
            Assert.AreEqual<string>(phone, maskedBox.Text);
        }

        [TestMethod]
        public void CanCheckPopupGridCheckbox()
        {
            var popup = wpfApp.MainWindow.Find.ByName<Button>("LaunchPopup");
            popup.User.Click();
            // The click returns before the popup exists, so the test waits for the window by name
            // before searching inside it.
            var popupWindow = wpfApp.WaitForWindow("PopupWindow");
            var popupGrid = popupWindow.Find.ByName<RadGridView>("popupResults");
            // The double-click on row 0, column 0 comes before the checkbox is ticked, and both
            // act on the same cell.
            popupGrid.Rows[0].Cells[0].User.Click(MouseClickType.DoubleClick);
            popupGrid.Rows[0].Cells[0].Checkbox.Check(true);
            // IsChecked is nullable, so reading Value throws instead of failing the assert if the
            // state is indeterminate.
            Assert.IsTrue(popupGrid.Rows[0].Cells[0].Checkbox.IsChecked.Value);
        }

        [TestMethod]
        public void CanSetDropdownValue()
        {
            var dropDown = wpfApp.MainWindow.Find.ByName<RadComboBox>("TestCombo");
            dropDown.SelectItem("Test2");
            // Reading the item text at SelectedIndex checks what was actually selected, not just
            // that an index changed; with no selection the index is -1 and the lookup throws.
            Assert.AreEqual<string>("Test2", dropDown.ItemElements[dropDown.SelectedIndex].Text);
        }

        [TestMethod]
        public void CanClearComboSelection()
        {
            
            var dropDown = wpfApp.MainWindow.Find.ByName<RadComboBox>("TestCombo");
            dropDown.SelectItem("Test2");
            dropDown.SelectItem("");
            Assert.AreEqual<string>("", dropDown.ItemElements[dropDown.SelectedIndex].Text);
        }
    }
}
