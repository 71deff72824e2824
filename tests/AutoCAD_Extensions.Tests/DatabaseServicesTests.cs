using AutoCAD.Extensions.DatabaseServices;
using AutoCAD.Extensions.UI.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using Xunit;

namespace AutoCAD.Extensions.Tests
{
   public class DatabaseServicesTests
   {
      /// <summary>
      /// The controls build their lists without being given a database, so these tests expect them
      /// to read the working database installed here.
      /// </summary>
      private readonly Database db = HostApplicationServices.WorkingDatabase = new Database(true, false);

      private string[] LayerNames()
      {
         return new SelectLayer().ProvideItemsSource().Select(id => id.Object.Name).ToArray();
      }

      [Fact]
      public void CreateLayer_AddsALayerThatTheLayerControlsList()
      {
         var id = db.CreateLayer("Walls");

         Assert.Equal("Walls", id.Object.Name);
         // A new database already holds layer "0", which is listed before the created layer.
         Assert.Equal(new[] { "0", "Walls" }, LayerNames());
      }

      [Fact]
      public void CreateLayer_OfAnExistingName_GivesThatLayer()
      {
         var id = db.CreateLayer("Walls");

         // Names compare without case: "WALLS" returns the id of "Walls" and adds no second layer.
         Assert.Equal(id, db.CreateLayer("WALLS"));
         Assert.Equal(new[] { "0", "Walls" }, LayerNames());
      }

      [Fact]
      public void CreateLayer_OfAnInvalidName_ThrowsAndAddsNothing()
      {
         // A name containing "|" is rejected, and layer "0" is still the only layer.
         Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => db.CreateLayer("Walls|Doors"));
         Assert.Equal(new[] { "0" }, LayerNames());
      }

      [Fact]
      public void TextStyleControls_ListTheTextStylesAndShowTheirNames()
      {
         var selected = new SelectedTextStyle();

         // A null id gives an empty name, not an error.
         selected.UpdateFromObjectId(ObjectId<TextStyleTableRecord>.Null);
         Assert.Equal("", selected.TextStyleName);

         // Single() also checks that a new database has exactly one text style.
         selected.UpdateFromObjectId(new SelectTextStyle().ProvideItemsSource().Single());
         Assert.Equal("Standard", selected.TextStyleName);
      }
   }
}
