using System;

namespace AutoCAD.Extensions.EditorInput
{
   /// <summary>
   /// Thrown when the user cancels a prompt operation.
   /// </summary>
   public class UserCancelledException : Exception
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="UserCancelledException"/> class.
      /// </summary>
      public UserCancelledException() : base("The user cancelled the prompt operation.")
      {
      }
   }
}
