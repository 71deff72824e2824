// Stands in for AutoCAD's API (Autodesk.AutoCAD.DatabaseServices): an in-memory drawing database with its layer
// and text-style tables; only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
   public enum OpenMode
   {
      ForRead,
      ForWrite,
   }

   /// <summary>
   /// Identifies an object of a database; its handle is the number the user types to pick it.
   /// </summary>
   public struct ObjectId
   {
      internal ObjectId(Database database, long handle)
      {
         Database = database;
         Handle = handle;
      }

      public static ObjectId Null => default;

      public Database? Database { get; }

      public long Handle { get; }

      public bool IsNull => Database == null;

      public DBObject GetObject(OpenMode mode)
      {
         if (Database?.GetObject(Handle) is DBObject obj)
            return obj;
         throw new Runtime.Exception("eNullObjectId");
      }
   }

   /// <summary>
   /// An AutoCAD drawing database.
   /// </summary>
   public class Database
   {
      private readonly List<DBObject> objects = new List<DBObject>();

      /// <summary>
      /// Creates an empty database; with <paramref name="buildDefaultDrawing"/> it holds layer "0" and text style "Standard".
      /// </summary>
      public Database(bool buildDefaultDrawing, bool noDocument)
      {
         LayerTableId = Add(new LayerTable());
         TextStyleTableId = Add(new TextStyleTable());
         if (buildDefaultDrawing)
         {
            ((SymbolTable)LayerTableId.GetObject(OpenMode.ForWrite)).Add(new LayerTableRecord { Name = "0" });
            ((SymbolTable)TextStyleTableId.GetObject(OpenMode.ForWrite)).Add(new TextStyleTableRecord { Name = "Standard" });
         }
      }

      public ObjectId LayerTableId { get; }

      public ObjectId TextStyleTableId { get; }

      public TransactionManager TransactionManager { get; } = new TransactionManager();

      internal ObjectId Add(DBObject obj)
      {
         objects.Add(obj);
         return obj.ObjectId = new ObjectId(this, objects.Count);
      }

      internal DBObject? GetObject(long handle)
      {
         return handle >= 1 && handle <= objects.Count ? objects[(int)handle - 1] : null;
      }
   }

   public static class HostApplicationServices
   {
      public static Database WorkingDatabase { get; set; } = new Database(true, false);
   }

   public class TransactionManager
   {
      public Transaction StartTransaction()
      {
         return new Transaction();
      }

      public Transaction StartOpenCloseTransaction()
      {
         return new Transaction();
      }
   }

   /// <summary>
   /// A transaction: the objects it created leave their tables again when it ends without <see cref="Commit"/>.
   /// </summary>
   public class Transaction : IDisposable
   {
      private readonly List<DBObject> created = new List<DBObject>();
      private bool committed;

      public DBObject GetObject(ObjectId id, OpenMode mode)
      {
         return id.GetObject(mode);
      }

      public void AddNewlyCreatedDBObject(DBObject obj, bool add)
      {
         if (add)
            created.Add(obj);
         else
            created.Remove(obj);
      }

      public void Commit()
      {
         committed = true;
      }

      public void Dispose()
      {
         if (!committed)
            foreach (var obj in created)
               ((SymbolTable)obj.OwnerId.GetObject(OpenMode.ForWrite)).Remove(obj.ObjectId);
      }
   }

   public abstract class DBObject : IDisposable
   {
      public ObjectId ObjectId { get; internal set; }

      public ObjectId OwnerId { get; internal set; }

      /// <summary>
      /// Closes the object; an in-memory object has nothing to release.
      /// </summary>
      public void Dispose()
      {
      }
   }

   /// <summary>
   /// A table of named records; names are compared ignoring case, as AutoCAD does. Enumerates the records' ids.
   /// </summary>
   public abstract class SymbolTable : DBObject, IEnumerable
   {
      private readonly List<ObjectId> ids = new List<ObjectId>();

      public bool Has(string name)
      {
         return ids.Exists(id => IsNamed(id, name));
      }

      /// <exception cref="Runtime.Exception">No record has that name.</exception>
      public ObjectId this[string name]
      {
         get
         {
            var id = ids.Find(i => IsNamed(i, name));
            if (id.IsNull)
               throw new Runtime.Exception("eKeyNotFound");
            return id;
         }
      }

      public ObjectId Add(SymbolTableRecord record)
      {
         record.OwnerId = ObjectId;
         var id = ObjectId.Database!.Add(record);
         ids.Add(id);
         return id;
      }

      internal void Remove(ObjectId id)
      {
         ids.Remove(id);
      }

      public IEnumerator GetEnumerator()
      {
         return ids.GetEnumerator();
      }

      private static bool IsNamed(ObjectId id, string name)
      {
         return string.Equals(((SymbolTableRecord)id.GetObject(OpenMode.ForRead)).Name, name, StringComparison.OrdinalIgnoreCase);
      }
   }

   public abstract class SymbolTableRecord : DBObject
   {
      public string Name { get; set; } = string.Empty;
   }

   public class LayerTable : SymbolTable
   {
   }

   public class LayerTableRecord : SymbolTableRecord
   {
      public Color Color { get; set; } = Color.FromColor(System.Drawing.Color.White);
   }

   public class TextStyleTable : SymbolTable
   {
   }

   public class TextStyleTableRecord : SymbolTableRecord
   {
   }

   public static class SymbolUtilityServices
   {
      /// <summary>
      /// Checks a name for a table record: not empty, at most 255 characters, none of &lt; &gt; / \ " : ; ? * = ` ,
      /// and no | unless <paramref name="allowVerticalBar"/>.
      /// </summary>
      /// <exception cref="Runtime.Exception">The name is not valid (eInvalidInput).</exception>
      public static void ValidateSymbolName(string name, bool allowVerticalBar)
      {
         var invalid = allowVerticalBar ? "<>/\\\":;?*=`," : "<>/\\\":;?*=`,|";
         if (string.IsNullOrEmpty(name) || name.Length > 255 || name.IndexOfAny(invalid.ToCharArray()) >= 0)
            throw new Runtime.Exception("eInvalidInput");
      }
   }
}
