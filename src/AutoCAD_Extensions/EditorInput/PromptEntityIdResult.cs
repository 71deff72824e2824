using AutoCAD.Extensions.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AutoCAD.Extensions.EditorInput
{
   /// <summary>
   /// The result of <see cref="PromptEntityExtension.GetEntityId{T}"/>: the object the user picked or chose.
   /// </summary>
   /// <typeparam name="T">The type of the object.</typeparam>
   public class PromptEntityIdResult<T> where T : DBObject
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="PromptEntityIdResult{T}"/> class.
      /// </summary>
      /// <param name="objectId">The id of the object.</param>
      public PromptEntityIdResult(ObjectId<T> objectId)
      {
         ObjectId = objectId;
      }

      /// <summary>
      /// Gets the id of the object.
      /// </summary>
      public ObjectId<T> ObjectId { get; }
   }
}
