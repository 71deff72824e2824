/*
 * Fills a combo box and a list box with all hatch patterns from the shared HatchPatterns instance.
 * Each control sets its ItemsSource in its Initialized handler, after XAML has set its properties,
 * not in its constructor.
 */
using Autodesk.AutoCAD.Windows.Data;

using System.Windows;
using System.Windows.Controls;

namespace AutoCAD.Extensions.UI.Controls
{
    public class HatchPatternComboBox : ComboBox
    {
        public HatchPatternComboBox()
        {
            Initialized += (s, e) => UpdateItemsSource();
        }

        private void UpdateItemsSource()
        {
            ItemsSource = HatchPatterns.Instance.AllPatterns;
        }
    }

    public class HatchPatternListBox : ListBox
    {
        public HatchPatternListBox()
        {
            Initialized += (s, e) => UpdateItemsSource();
        }

        private void UpdateItemsSource()
        {
            ItemsSource = HatchPatterns.Instance.AllPatterns;
        }
    }
}
