/*
 * A base WPF window for add-in dialogs that turns OK into DialogResult true and Cancel (bound to
 * ApplicationCommands.Stop) into DialogResult false, which closes the window when it is shown
 * modally. Both constructors load a shared style from the Dialogs.xaml resource dictionary and
 * bind the OK and Cancel commands. The constructor that takes an add-in also routes Help and About
 * to that add-in. Subclasses change behaviour by overriding OnOk, CanOk and OnCancel.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AutoCAD.Extensions.UI.Runtime;
using AutoCAD.Extensions.UI.Utilities;
using AutoCAD.Extensions.UI.Properties;
using System;
using Resources = AutoCAD.Extensions.UI.Properties.Resources;

namespace AutoCAD.Extensions.UI.Dialogs
{
   /// <summary>
   /// Base class for add-in dialogs with OK, Cancel, Help and About commands.
   /// </summary>
   public abstract class AddinBaseDialog : Window
   {
      /// <summary>
      /// Backing field for OkCommand, created on first access.
      /// </summary>
      private static RoutedUICommand okCommand;

      public static readonly DependencyProperty OkContentProperty = DependencyProperty.Register("OkContent", typeof(object), typeof(AddinBaseDialog), new PropertyMetadata("OK"));

      /// <summary>
      /// Unlike OK, the default Cancel label comes from the localized resources, read once when the
      /// property is registered.
      /// </summary>
      public static readonly DependencyProperty CancelContentProperty = DependencyProperty.Register("CancelContent", typeof(object), typeof(AddinBaseDialog), new PropertyMetadata(AutoCAD.Extensions.UI.Properties.Resources.Cancel));

      public static readonly DependencyProperty ShowButtonsProperty = DependencyProperty.Register("ShowButtons", typeof(bool), typeof(AddinBaseDialog), new PropertyMetadata(true));

      public static RoutedUICommand OkCommand
      {
         get
         {
            // The command is created on first access and then reused, so every dialog binds the
            // same instance.
            return okCommand ?? (okCommand = new RoutedUICommand("OK", "OK", typeof(AddinBaseDialog)));
         }
      }

      [Category("Common")]
      [Description("Label of the OK-Button")]
      public object OkContent
      {
         get { return GetValue(OkContentProperty); }
         set { SetValue(OkContentProperty, value); }
      }

      [Category("Common")]
      [Description("Label of the Cancel-Button")]
      public object CancelContent
      {
         get { return GetValue(CancelContentProperty); }
         set { SetValue(CancelContentProperty, value); }
      }

      [Category("Appearance")]
      [Description("Show the Buttons [OK], [Cancel] and [Help]")]
      public bool ShowButtons
      {
         get { return (bool)GetValue(ShowButtonsProperty); }
         set { SetValue(ShowButtonsProperty, value); }
      }

      private static RoutedUICommand aboutCommand;

      public static RoutedUICommand AboutCommand
      {
         // The About label is read from the resources when the command is first created and is not
         // refreshed after that.
         get { return aboutCommand ?? (aboutCommand = new RoutedUICommand(AutoCAD.Extensions.UI.Properties.Resources.About, "About", typeof(AddinBaseDialog))); }
      }

      public static readonly DependencyProperty AdditionalButtonsProperty = DependencyProperty.Register("AdditionalButtons", typeof(object), typeof(AddinBaseDialog));

      public object AdditionalButtons
      {
         get { return GetValue(AdditionalButtonsProperty); }
         set { SetValue(AdditionalButtonsProperty, value); }
      }

      /// <summary>
      /// Chaining to this() runs the style setup and the OK/Cancel bindings before Help and About
      /// are added. Without this constructor, Help and About have no binding here.
      /// </summary>
      public AddinBaseDialog(AutoCADAddin autocadAddin) : this()
      {
         this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help,
                           (s, e) => { autocadAddin.ShowHelp(); }));
         this.CommandBindings.Add(new CommandBinding(AboutCommand,
                         (s, e) => { autocadAddin.ShowAbout(); }));
      }

      public AddinBaseDialog()
      {
         // If the dictionary has no "AddinBaseDialogStyle" entry, or the entry is not a Style, the
         // as-cast yields null and the window gets no style.
         Style = new AutoCADExtensionsResourceDictionary {Source = new Uri(@"pack://application:,,,/AutoCAD_Extensions;component/Dialogs/Dialogs.xaml")}["AddinBaseDialogStyle"] as Style;

         CommandBindings.Add(new CommandBinding(AddinBaseDialog.OkCommand, OnOk, CanOk));
         // Cancel has no CanExecute handler, so it is always available.
         CommandBindings.Add(new CommandBinding(ApplicationCommands.Stop, OnCancel));
      }

      static AddinBaseDialog()
      {
         // Runs once, on the thread that first touches the type, and copies that thread's UI
         // culture into its formatting culture.
         Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
      }

      /// <summary>
      /// Executed on "OK" command.
      /// </summary>
      public virtual void OnOk(object sender, ExecutedRoutedEventArgs e)
      {
         // In WPF, setting DialogResult closes a window opened with ShowDialog and throws
         // InvalidOperationException on a window that is not modal.
         DialogResult = true;
      }

      /// <summary>
      /// Executed on enabled state of the "OK" command.
      /// </summary>
      public virtual void CanOk(object sender, CanExecuteRoutedEventArgs e)
      {
         // OK is always enabled unless a subclass overrides this to set CanExecute from its own
         // validation.
         e.CanExecute = true;
      }

      /// <summary>
      /// Executed on "Cancel" command.
      /// </summary>
      public virtual void OnCancel(object sender, ExecutedRoutedEventArgs e)
      {
         DialogResult = false;
      }
   }
}
