using System;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// The ribbon tab that the buttons of a command method, or of the methods of a class, go on.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
   public class AddinTabAttribute : Attribute
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="AddinTabAttribute"/> class.
      /// </summary>
      /// <param name="id">The id of the ribbon tab.</param>
      public AddinTabAttribute(string id)
      {
         Id = id;
      }

      /// <summary>
      /// Gets the id of the ribbon tab.
      /// </summary>
      public string Id { get; }
   }
}
