/*
 * A generic picker window that shows a ListBox of ObjectId<T> items supplied by the caller. It
 * closes with DialogResult true on the first selection change, and SelectedItem reads or writes
 * that list's selection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AutoCAD.Extensions.DatabaseServices;
using System.Windows;
using System.Windows.Controls;

namespace AutoCAD.Extensions.UI.Dialogs
{
   public abstract class ListWindow<T> : Window where T:DBObject
   {
      private readonly ListBox lb_entities;
      public ObjectId<T> SelectedItem
      {
         get => (ObjectId<T>)lb_entities.SelectedItem;
         set => lb_entities.SelectedItem = value;
      }

      protected ListWindow(ListBox entities)
      {
         lb_entities = entities;
         // Attaching the list as Content and hooking its selection event wait until the
         // Initialized event fires.
         Initialized += (s, e) =>
         {
            lb_entities.SelectionChanged += ListBox_SelectionChanged;
            Content = lb_entities;
         };
         Width = 300;
         Height = 300;
      }

      protected virtual void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Any selection change ends the dialog; override this to need a confirmation first.
         DialogResult = true;
      }
   }
}
