// Stands in for AutoCAD's API (Autodesk.AutoCAD.ApplicationServices): a console-like host with one current
// document, no ribbon, messages to standard output and the user's answers read from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
   /// <summary>
   /// A drawing open in AutoCAD.
   /// </summary>
   public class Document
   {
      public Editor Editor { get; } = new Editor();

      public Database Database => HostApplicationServices.WorkingDatabase;

      /// <summary>
      /// Queues a command for AutoCAD's command line; this host writes it to standard output.
      /// </summary>
      public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
      {
         Console.Out.Write(command);
      }
   }

   /// <summary>
   /// The open documents; this host has one.
   /// </summary>
   public class DocumentCollection
   {
      public Document CurrentDocument { get; } = new Document();
   }

   public class SystemVariableChangedEventArgs : EventArgs
   {
      public SystemVariableChangedEventArgs(string name)
      {
         Name = name;
      }

      public string Name { get; }
   }

   /// <summary>
   /// A section of AutoCAD's configuration.
   /// </summary>
   public interface IConfigurationSection
   {
      object ReadProperty(string name, object defaultValue);
   }

   /// <summary>
   /// AutoCAD's configuration; its global section holds AllUsersFolder, taken from the environment variable
   /// ACAD_ALLUSERSFOLDER, else a folder under the temp folder.
   /// </summary>
   public class UserConfigurationManager
   {
      private class Section : Dictionary<string, object>, IConfigurationSection
      {
         public object ReadProperty(string name, object defaultValue)
         {
            return TryGetValue(name, out var value) ? value : defaultValue;
         }
      }

      public IConfigurationSection OpenGlobalSection()
      {
         return new Section
         {
            ["AllUsersFolder"] = Environment.GetEnvironmentVariable("ACAD_ALLUSERSFOLDER")
                                 ?? Path.Combine(Path.GetTempPath(), "AutoCAD", "AllUsers")
         };
      }
   }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
   /// <summary>
   /// The AutoCAD application.
   /// </summary>
   public static class Application
   {
      //the values a fresh AutoCAD has for the variables the project reads; names are case-insensitive
      private static readonly Dictionary<string, object> systemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
      {
         ["CPROFILE"] = "<<Unnamed Profile>>",
         ["TOOLTIPS"] = (short)1,
         ["COLORTHEME"] = (short)0,
         ["WSCURRENT"] = "Drafting & Annotation",
      };

      public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

      public static UserConfigurationManager UserConfigurationManager { get; } = new UserConfigurationManager();

      public static event EventHandler<SystemVariableChangedEventArgs>? SystemVariableChanged;

      /// <exception cref="Runtime.Exception">The system variable does not exist.</exception>
      public static object GetSystemVariable(string name)
      {
         if (!systemVariables.TryGetValue(name, out var value))
            throw new Runtime.Exception("eInvalidInput");
         return value;
      }

      /// <exception cref="Runtime.Exception">The system variable does not exist.</exception>
      public static void SetSystemVariable(string name, object value)
      {
         GetSystemVariable(name);
         systemVariables[name] = value;
         SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name));
      }

      public static bool? ShowModalWindow(Window window)
      {
         return window.ShowDialog();
      }
   }
}
