// Stands in for AutoCAD's API (Autodesk.AutoCAD.Runtime): only the members this project calls.
using System;

namespace Autodesk.AutoCAD.Runtime
{
   /// <summary>
   /// An add-in that AutoCAD initializes when it loads it and terminates when it closes.
   /// </summary>
   public interface IExtensionApplication
   {
      void Initialize();

      void Terminate();
   }

   /// <summary>
   /// Marks a method as an AutoCAD command of the given name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public class CommandMethodAttribute : Attribute
   {
      public CommandMethodAttribute(string globalName)
      {
         GlobalName = globalName;
      }

      public string GlobalName { get; }
   }

   /// <summary>
   /// An error AutoCAD reports, its message the error status (e.g. "eInvalidInput").
   /// </summary>
   public class Exception : System.Exception
   {
      public Exception(string message) : base(message)
      {
      }
   }
}
