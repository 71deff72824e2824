using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AutoCAD.Extensions.EditorInput;
using System.Windows;
using System.Windows.Controls;
using AutoCAD.Extensions.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCAD.Extensions.UI.EditorInput
{
   /// <summary>
   /// Editor helpers that let the user pick an object from a list window instead of picking it in
   /// the drawing.
   /// </summary>
   public static class PromptEntityExtensions
   {
      /// <summary>
      /// Lets the user choose a <see cref="ObjectId"/> from a list and returns it.
      /// </summary>
      /// <typeparam name="T"> The type of object to select </typeparam>
      /// <param name="ed">The editor.</param>
      /// <param name="message">The message.</param>
      /// <param name="getObjectIds">Function resolving all allowed ObjectIds.</param>
      /// <param name="displayMemberPath">The path to the property to display since the objects have to be cast to ObjectId.</param>
      /// <param name="allowedTypes">The allowed types.</param>
      /// <returns>A <see cref="PromptEntityIdResult{T}"/> referring to the selected entity.</returns>
      /// <exception cref="UserCancelledException">The user cancelled the prompt operation.</exception>
      public static PromptEntityIdResult<T> GetEntityId<T>(this Editor ed, string message, Func<IEnumerable<ObjectId<T>>> getObjectIds, string displayMemberPath, params Type[] allowedTypes) where T:DBObject
      {
         // getObjectIds runs only when PromptEntityExtension.GetEntityId invokes this callback,
         // not when GetEntityId is called here.
         return PromptEntityExtension.GetEntityId<T>(ed, message,
            () =>
            {
               return ShowSelectDialog(getObjectIds(), displayMemberPath);
            }, allowedTypes);
      }

      /// <summary>
      /// Lets the user choose an ObjectId from a list and returns it.
      /// </summary>
      /// <param name="items">The items to choose from </param>
      /// <param name="displayMemberPath">The path to the property to display since the objects have to be cast to ObjectId.</param>
      /// <exception cref="UserCancelledException">The user cancelled the prompt operation.</exception>
      /// <returns>The selected ObjectId. Null if nothing was selected. </returns>
      public static ObjectId<T> ShowSelectDialog<T>(IEnumerable<ObjectId<T>> items, string displayMemberPath) where T : DBObject
      {
         ListBox lb_sets = new ListBox();
         lb_sets.ItemsSource = items;
         //hack to set displayMemberPath in response to T
         lb_sets.DisplayMemberPath = "Object." + displayMemberPath;
         return ShowSelectDialog<T>(lb_sets);
      }

      /// <summary>
      /// Lets the user choose from a list of an element and return it.
      /// </summary>
      /// <param name="items">The list wrapped in a ListBox element.</param>
      public static ObjectId<T> ShowSelectDialog<T>(ListBox items) where T : DBObject
      {
         // A new window is built on every call, and the given ListBox becomes its content.
         var window = new Window();
         window.Content = items;
         window.Height = 300;
         window.Title = "Please select an object";
         window.Width = 300;

         // if an item is selected, close and return that item
         items.SelectionChanged += (s, e) =>
         {
            // There is no confirm button: the first selection closes the modal window with true.
            window.DialogResult = true;
         };

         // A null DialogResult, as when the user closes the window, counts as cancel.
         if (Application.ShowModalWindow(window) ?? false)
         {
            return (ObjectId<T>)items.SelectedItem;
         }
         // Cancelling returns ObjectId<T>.Null instead of throwing.
         return ObjectId<T>.Null;
      }
   }
}
