using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
using System.Linq;

namespace AutoCAD.Extensions.DatabaseServices
{
   /// <summary>
   /// Extensions to look up and create table records of a <see cref="Database"/>.
   /// </summary>
   public static class DatabaseExtensions
   {
      /// <summary>
      /// Gets the ids of all layers of the database.
      /// </summary>
      public static IEnumerable<ObjectId<LayerTableRecord>> GetAllLayerIds(this Database db)
      {
         return GetAllIds<LayerTableRecord>(db, db.LayerTableId);
      }

      /// <summary>
      /// Gets the ids of all text styles of the database.
      /// </summary>
      public static IEnumerable<ObjectId<TextStyleTableRecord>> GetAllTextStyleIds(this Database db)
      {
         return GetAllIds<TextStyleTableRecord>(db, db.TextStyleTableId);
      }

      /// <summary>
      /// Creates a layer, unless the database has one of that name already.
      /// </summary>
      /// <param name="db">The database.</param>
      /// <param name="name">The name of the layer.</param>
      /// <returns>The id of the new layer, or of the existing one of that name.</returns>
      /// <exception cref="Autodesk.AutoCAD.Runtime.Exception">The name is not a valid layer name.</exception>
      public static ObjectId<LayerTableRecord> CreateLayer(this Database db, string name)
      {
         SymbolUtilityServices.ValidateSymbolName(name, false);
         using (var ta = db.TransactionManager.StartTransaction())
         {
            var layers = (LayerTable)ta.GetObject(db.LayerTableId, OpenMode.ForWrite);
            if (layers.Has(name))
               return new ObjectId<LayerTableRecord>(layers[name]);

            var layer = new LayerTableRecord { Name = name };
            var id = layers.Add(layer);
            ta.AddNewlyCreatedDBObject(layer, true);
            ta.Commit();
            return new ObjectId<LayerTableRecord>(id);
         }
      }

      private static List<ObjectId<T>> GetAllIds<T>(Database db, ObjectId tableId) where T : SymbolTableRecord
      {
         using (var ta = db.TransactionManager.StartOpenCloseTransaction())
         {
            var table = (SymbolTable)ta.GetObject(tableId, OpenMode.ForRead);
            return table.Cast<ObjectId>().Select(id => new ObjectId<T>(id)).ToList();
         }
      }
   }
}
