using Autodesk.AutoCAD.DatabaseServices;

namespace AutoCAD.Extensions.DatabaseServices
{
   /// <summary>
   /// An <see cref="ObjectId"/> of an object of type <typeparamref name="T"/>.
   /// Two of them are equal when they identify the same object.
   /// </summary>
   /// <typeparam name="T">The type of the object.</typeparam>
   public readonly struct ObjectId<T> where T : DBObject
   {
      private readonly ObjectId _id;

      /// <summary>
      /// Initializes a new instance of the <see cref="ObjectId{T}"/> struct.
      /// </summary>
      /// <param name="id">The id of an object of type <typeparamref name="T"/>.</param>
      public ObjectId(ObjectId id)
      {
         _id = id;
      }

      /// <summary>
      /// Gets the id that identifies no object.
      /// </summary>
      public static ObjectId<T> Null => default;

      /// <summary>
      /// Gets a value indicating whether this id identifies no object.
      /// </summary>
      public bool IsNull => _id.IsNull;

      /// <summary>
      /// Gets the object, opened for read in the top transaction of its database (e.g. to bind a display member to).
      /// </summary>
      public T Object => (T)_id.GetObject(OpenMode.ForRead);

      /// <summary>
      /// Opens the object in the transaction.
      /// </summary>
      /// <param name="transaction">The transaction.</param>
      /// <param name="mode">The open mode.</param>
      /// <returns>The opened object.</returns>
      public T GetObject(Transaction transaction, OpenMode mode)
      {
         return (T)transaction.GetObject(_id, mode);
      }

      /// <summary>
      /// Gets the untyped <see cref="ObjectId"/>.
      /// </summary>
      public static explicit operator ObjectId(ObjectId<T> id)
      {
         return id._id;
      }
   }
}
