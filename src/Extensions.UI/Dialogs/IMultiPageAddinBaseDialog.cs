/*
 * A contract for a multi-page dialog with settable captions for its Next and Back buttons. Its
 * handler pairs have the signatures of routed command Executed and CanExecute handlers.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoCAD.Extensions.UI.Dialogs
{
    public interface IMultiPageAddinBaseDialog
    {
        /// <summary>
        /// Category and Description group and label this property in a designer property grid.
        /// </summary>
        [Category("Common")]
        [Description("Label of the Next-Button")]
        object NextContent { get; set; }

        [Category("Common")]
        [Description("Label of the Back-Button")]
        object BackContent { get; set; }

        void OnNext(object sender, ExecutedRoutedEventArgs e);

        void CanNext(object sender, CanExecuteRoutedEventArgs e);

        void OnBack(object sender, ExecutedRoutedEventArgs e);

        void CanBack(object sender, CanExecuteRoutedEventArgs e);
    }
}
