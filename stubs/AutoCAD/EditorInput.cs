// Stands in for AutoCAD's API (Autodesk.AutoCAD.EditorInput): the command line of a console host, writing to
// standard output and reading the user's answers, a line each, from standard input.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
   public enum PromptStatus
   {
      OK,
      Keyword,
      Cancel,
   }

   public class PromptResult
   {
      internal PromptResult(PromptStatus status, string? stringResult)
      {
         Status = status;
         StringResult = stringResult;
      }

      public PromptStatus Status { get; }

      public string? StringResult { get; }
   }

   public class PromptEntityResult : PromptResult
   {
      internal PromptEntityResult(PromptStatus status, ObjectId objectId, string? keyword) : base(status, keyword)
      {
         ObjectId = objectId;
      }

      public ObjectId ObjectId { get; }
   }

   public class PromptEntityOptions
   {
      private readonly List<(Type Type, bool ExactMatch)> allowedClasses = new List<(Type, bool)>();

      public PromptEntityOptions(string message)
      {
         Message = message;
      }

      public string Message { get; }

      public List<string> Keywords { get; } = new List<string>();

      internal string RejectMessage { get; private set; } = string.Empty;

      public void SetRejectMessage(string message)
      {
         RejectMessage = message;
      }

      /// <summary>
      /// Allows objects of <paramref name="type"/>, and of derived types unless <paramref name="exactMatch"/>;
      /// with no class added, every object is allowed.
      /// </summary>
      public void AddAllowedClass(Type type, bool exactMatch)
      {
         allowedClasses.Add((type, exactMatch));
      }

      internal bool IsAllowed(DBObject obj)
      {
         return allowedClasses.Count == 0
                || allowedClasses.Exists(c => c.ExactMatch ? obj.GetType() == c.Type : c.Type.IsInstanceOfType(obj));
      }
   }

   /// <summary>
   /// The command line of the current document.
   /// </summary>
   public class Editor
   {
      public void WriteMessage(string message)
      {
         Console.Out.Write(message);
      }

      /// <summary>
      /// Reads the user's answer, and echoes it as a console shows what is typed.
      /// </summary>
      private string? ReadLine()
      {
         var line = Console.In.ReadLine();
         Console.Out.WriteLine(line);
         return line;
      }

      /// <summary>
      /// Asks for a text: the next line of input; the end of input cancels.
      /// </summary>
      public PromptResult GetString(string message)
      {
         WriteMessage(message);
         var line = ReadLine();
         return new PromptResult(line == null ? PromptStatus.Cancel : PromptStatus.OK, line);
      }

      /// <summary>
      /// Asks for an object: a line with one of the keywords, or the handle of an object of the working database
      /// of an allowed class (else the reject message and the question again); an empty line or the end of input cancels.
      /// </summary>
      public PromptEntityResult GetEntity(PromptEntityOptions options)
      {
         while (true)
         {
            WriteMessage(options.Message + (options.Keywords.Count > 0 ? " [" + string.Join("/", options.Keywords) + "]: " : ": "));
            var line = ReadLine()?.Trim();
            if (string.IsNullOrEmpty(line))
               return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null, null);

            var keyword = options.Keywords.Find(k => k.Equals(line, StringComparison.OrdinalIgnoreCase));
            if (keyword != null)
               return new PromptEntityResult(PromptStatus.Keyword, ObjectId.Null, keyword);

            if (long.TryParse(line, out var handle)
                && HostApplicationServices.WorkingDatabase.GetObject(handle) is DBObject obj
                && options.IsAllowed(obj))
               return new PromptEntityResult(PromptStatus.OK, obj.ObjectId, null);

            WriteMessage(options.RejectMessage + "\n");
         }
      }
   }
}
