using AutoCAD.Extensions.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;

namespace AutoCAD.Extensions.EditorInput
{
   /// <summary>
   /// Extensions to let the user pick an object.
   /// </summary>
   public static class PromptEntityExtension
   {
      /// <summary>
      /// The keyword with which the user chooses from a list instead of picking.
      /// </summary>
      public const string ListKeyword = "List";

      /// <summary>
      /// Lets the user pick an object of one of the allowed types, or choose one from a list with the keyword <see cref="ListKeyword"/>.
      /// </summary>
      /// <typeparam name="T">The type of object to select.</typeparam>
      /// <param name="ed">The editor.</param>
      /// <param name="message">The message.</param>
      /// <param name="selectFromList">Lets the user choose from the list; returns <see cref="ObjectId{T}.Null"/> when nothing was chosen.</param>
      /// <param name="allowedTypes">The allowed types.</param>
      /// <returns>A <see cref="PromptEntityIdResult{T}"/> referring to the picked or chosen object.</returns>
      /// <exception cref="UserCancelledException">The user cancelled the prompt operation.</exception>
      public static PromptEntityIdResult<T> GetEntityId<T>(this Editor ed, string message, Func<ObjectId<T>> selectFromList, params Type[] allowedTypes) where T : DBObject
      {
         var options = new PromptEntityOptions(message);
         options.SetRejectMessage("\nThe object is not of an allowed type.");
         foreach (var type in allowedTypes)
            options.AddAllowedClass(type, false);
         options.Keywords.Add(ListKeyword);

         var result = ed.GetEntity(options);
         var id = result.Status switch
         {
            PromptStatus.OK => new ObjectId<T>(result.ObjectId),
            PromptStatus.Keyword => selectFromList(),
            _ => ObjectId<T>.Null,
         };
         if (id.IsNull)
            throw new UserCancelledException();
         return new PromptEntityIdResult<T>(id);
      }
   }
}
