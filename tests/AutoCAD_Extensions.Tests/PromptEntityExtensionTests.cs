using AutoCAD.Extensions.DatabaseServices;
using AutoCAD.Extensions.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AutoCAD.Extensions.Tests
{
   public class PromptEntityExtensionTests
   {
      private readonly Database db = HostApplicationServices.WorkingDatabase = new Database(true, false);

      /// <summary>
      /// Prompt text is discarded and each line of input is one answer. The list callback returns
      /// fromList.
      /// </summary>
      private static PromptEntityIdResult<LayerTableRecord> GetLayerId(string input, ObjectId<LayerTableRecord> fromList)
      {
         Console.SetOut(new StringWriter());
         Console.SetIn(new StringReader(input));
         return Application.DocumentManager.CurrentDocument.Editor.GetEntityId("Pick a layer", () => fromList, typeof(LayerTableRecord));
      }

      [Fact]
      public void GetEntityId_GivesThePickedObjectOfAnAllowedType()
      {
         var layer = db.CreateLayer("Walls");
         var textStyle = db.GetAllTextStyleIds().Single();

         // The text style's handle is refused because only LayerTableRecord is allowed, so the
         // prompt asks again and the layer's handle on the next line is accepted.
         var result = GetLayerId(((ObjectId)textStyle).Handle + "\n" + ((ObjectId)layer).Handle + "\n", ObjectId<LayerTableRecord>.Null);

         Assert.Equal(layer, result.ObjectId);
      }

      [Fact]
      public void GetEntityId_WithTheListKeyword_GivesTheObjectChosenFromTheList()
      {
         var layer = db.CreateLayer("Walls");

         // "list" is taken as the keyword, and the result is whatever the list callback gives.
         Assert.Equal(layer, GetLayerId("list\n", layer).ObjectId);
      }

      [Fact]
      public void GetEntityId_ThrowsWhenTheUserCancelsOrChoosesNothing()
      {
         // An empty line cancels the prompt.
         Assert.Throws<UserCancelledException>(() => GetLayerId("\n", db.CreateLayer("Walls")));
         // A list callback that returns the null id is also expected to throw.
         Assert.Throws<UserCancelledException>(() => GetLayerId("List\n", ObjectId<LayerTableRecord>.Null));
      }
   }
}
