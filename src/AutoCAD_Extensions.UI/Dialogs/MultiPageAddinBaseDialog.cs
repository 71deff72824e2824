/*
 * Extends the add-in dialog with Next and Back, bound to NavigationCommands.NextPage and
 * PreviousPage. By default both handlers do nothing and both commands are always enabled, so
 * subclasses supply the page switching and the enabling rules. initialize runs after the base
 * constructor has already set the single-page style and the OK/Cancel bindings. It then replaces
 * that style with "MultiPageAddinBaseDialogStyle" and adds the navigation bindings.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using AutoCAD.Extensions.UI.Runtime;
using AutoCAD.Extensions.UI.Utilities;
using AutoCAD.Extensions.UI.Properties;
using System;
using System.Threading;
using Resources = AutoCAD.Extensions.UI.Properties.Resources;

namespace AutoCAD.Extensions.UI.Dialogs
{
   /// <summary>
   /// Base class for add-in dialogs with several pages and Next/Back navigation.
   /// </summary>
   public abstract class MultiPageAddinBaseDialog : AddinBaseDialog, IMultiPageAddinBaseDialog
   {
      /// <summary>
      /// The default Next label comes from the localized resources, read when the property is
      /// registered.
      /// </summary>
      public static readonly DependencyProperty NextContentProperty =
                            DependencyProperty.Register("NextContent",
                                                        typeof(object),
                                                        typeof(AddinBaseDialog),
                                                        new PropertyMetadata(AutoCAD.Extensions.UI.Properties.Resources.Next));

      public static readonly DependencyProperty BackContentProperty =
                            DependencyProperty.Register("BackContent",
                                                        typeof(object),
                                                        typeof(AddinBaseDialog),
                                                        new PropertyMetadata(AutoCAD.Extensions.UI.Properties.Resources.Back));

      [Category("Common")]
      [Description("Label of the Next-Button")]
      public object NextContent
      {
         get { return GetValue(NextContentProperty); }
         set { SetValue(NextContentProperty, value); }
      }

      [Category("Common")]
      [Description("Label of the Back-Button")]
      public object BackContent
      {
         get { return GetValue(BackContentProperty); }
         set { SetValue(BackContentProperty, value); }
      }

      /// <summary>
      /// base(autocadAddin) chains to the base parameterless constructor as well, so the base style
      /// is set first and then overwritten in initialize.
      /// </summary>
      public MultiPageAddinBaseDialog(AutoCADAddin autocadAddin) : base(autocadAddin)
      {
         initialize();
      }

      public MultiPageAddinBaseDialog()
      {
         initialize();
      }

      private void initialize()
      {
         // If the key is missing or the entry is not a Style, the window ends up with a null
         // Style.
         this.Style = new AutoCADExtensionsResourceDictionary { Source = new Uri(@"pack://application:,,,/AutoCAD_Extensions;component/Dialogs/Dialogs.xaml") }["MultiPageAddinBaseDialogStyle"] as Style;

         // Next and Back add to the inherited OK, Cancel, Help and About bindings and do not
         // replace them.
         CommandBindings.Add(new CommandBinding(NavigationCommands.NextPage, OnNext, CanNext));
         CommandBindings.Add(new CommandBinding(NavigationCommands.PreviousPage, OnBack, CanBack));
      }

      static MultiPageAddinBaseDialog()
      {
         Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
         // Points the default style key at this type, so a theme style keyed on
         // MultiPageAddinBaseDialog would apply to subclasses that do not override the key
         // themselves.
         FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiPageAddinBaseDialog), new FrameworkPropertyMetadata(typeof(MultiPageAddinBaseDialog)));
      }

      /// <summary>
      /// Executed on "Next" command.
      /// </summary>
      public virtual void OnNext(object sender, ExecutedRoutedEventArgs e)
      {
      }

      /// <summary>
      /// Executed on enabled state of the "Next" command.
      /// </summary>
      public virtual void CanNext(object sender, CanExecuteRoutedEventArgs e)
      {
         // Override to disable Next, for example on the last page.
         e.CanExecute = true;
      }

      /// <summary>
      /// Executed on "Back" command.
      /// </summary>
      public virtual void OnBack(object sender, ExecutedRoutedEventArgs e)
      {
      }

      /// <summary>
      /// Executed on enabled state of the "Back" command.
      /// </summary>
      public virtual void CanBack(object sender, CanExecuteRoutedEventArgs e)
      {
         // Override to disable Back, for example on the first page.
         e.CanExecute = true;
      }
   }
}
