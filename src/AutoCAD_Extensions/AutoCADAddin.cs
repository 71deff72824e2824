using AutoCAD.Extensions.UI.Utilities;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AutoCAD.Extensions.UI.Properties;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using System.Globalization;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// Represents a base class for AutoCAD add-ins that implement <see cref="Autodesk.AutoCAD.Runtime.IExtensionApplication"/>.
   /// </summary>
   public abstract class AutoCADAddin : IExtensionApplication
   {
      private string? _addinName;
      private DirectoryInfo? _bundleDirectory;
      private FileInfo? _helpFile;

      /// <summary>
      /// Initializes a new instance of the <see cref="AutoCADAddin"/> class.
      /// </summary>
      /// <param name="callingCommand">The calling command.</param>
      /// <param name="logger">The logger.</param>
      public AutoCADAddin(Type callingCommand, ILogger? logger)
      {
         // Identity, version and every bundle path come from the assembly of callingCommand, not
         // from this base class.
         AddinAssembly = callingCommand.Assembly;
         // A missing logger is replaced by an NLog null logger, so Logger is never null.
         Logger = logger ?? LogManager.CreateNullLogger();
         Logger.Info(AddinAssembly.ToString());
         // AddinRibbon receives this before any derived constructor body has run.
         Ribbon = new AddinRibbon(this);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="AutoCADAddin"/> class.
      /// </summary>
      /// <param name="callingCommand">The calling command.</param>
      public AutoCADAddin(Type callingCommand)
         : this(callingCommand, (ILogger?)null)
      {
      }

      /// <summary>
      /// The logger is named after the calling assembly's simple name. A null factory yields a null
      /// logger.
      /// </summary>
      public AutoCADAddin(Type callingCommand, LogFactory? logFactory)
         : this(callingCommand, logFactory?.GetLogger(callingCommand.Assembly.GetName().Name))
      {
      }

      /// <summary>
      /// Gets the addin assembly.
      /// </summary>
      /// <value>The add-in assembly.</value>
      public Assembly AddinAssembly { get; }

      /// <summary>
      /// Gets the display name of the add-in app contained in this assembly.
      /// </summary>
      /// <value>The display name of the add-in app.</value>
      /// <exception cref="AmbiguousMatchException">More than one <see cref="AssemblyProductAttribute"/> is defined on <see cref="AddinAssembly"/>.</exception>
      /// <exception cref="TypeLoadException">A custom attribute type cannot be loaded.</exception>
      public string AppDisplayName
      {
         // Requires an AssemblyProductAttribute on the add-in assembly; without one, this property
         // throws.
         get { return AddinAssembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
      }

      public virtual string? AppDescription => AddinAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;

      /// <summary>
      /// Gets the FileInfo of the assemblies DLL file.
      /// </summary>
      /// <value>The addin DLL path.</value>
      public FileInfo AddinDllPath
      {
         get { return new FileInfo(AddinAssembly.Location); }
      }

      /// <summary>
      /// Gets the name of the add-in without version and country specific information from the bundle directory (derived from <see cref="BundleDirectory"/>).
      /// </summary>
      /// <value>The name of the add-in.</value>
      public string AddinName
      {
         get
         {
            if (_addinName == null)
            {
               // Strips any run of the listed prefix words, an optional trailing space with four
               // digits, and ".bundle". For example, "CK Pipes 1234.bundle" gives "Pipes". A
               // folder name not ending in ".bundle" gives an empty string. The result is cached.
               _addinName = Regex.Match(BundleDirectory.Name,
                                          @"^(?:App |AutoCAD |C3D |PelsaVel |Civil |CK |Extension |NTI )*(?<name>.+?)( \d\d\d\d)?\.bundle$")
                                  .Groups["name"]
                                 .Value;
            }
            return _addinName;
         }
      }

      /// <summary>
      /// Gets the bundle directory from the DLL file path.
      /// </summary>
      /// <value>The bundle directory.</value>
      public DirectoryInfo BundleDirectory
      {
         // Walks up from the DLL folder until its parent is "ApplicationPlugins". For example,
         // ApplicationPlugins\X.bundle\Contents\Win64\A.dll yields X.bundle.
         get
         {
            if (_bundleDirectory == null)
            {
               _bundleDirectory = AddinDllPath.Directory;
               while (_bundleDirectory.Parent!.Name != "ApplicationPlugins")
               {
                  _bundleDirectory = _bundleDirectory.Parent;
                  if (_bundleDirectory == null)
                     break;
               }
            }
            return _bundleDirectory;
         }
      }

      /// <summary>
      /// Subclasses override this to place their buttons on another tab.
      /// </summary>
      public virtual AddinTabAttribute? DefaultAddinTabId => new AddinTabAttribute("RBN_00012112");

      /// <summary>
      /// Gets the help file of the addin using the current culture to look up the help file.
      /// </summary>
      /// <value>The help file.</value>
      public FileInfo HelpFile
      {
         get
         {
            //this is requested a lot by callers, so we cache it.
            if (_helpFile != null)
               return _helpFile;

            string helpDir = Path.Combine(BundleDirectory.FullName, "Contents", "Help");
            // Two-letter language code, e.g. "de" for de-DE. Because the result is cached, a later
            // culture change is ignored.
            string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            //look for "Name_de.pdf"
            var path = new FileInfo(Path.Combine(helpDir, AddinName + "_" + culture + ".pdf"));
            Logger.Debug("Looking for culture help file at {0}.", path);
            if (path.Exists)
               return _helpFile = path;

            //fall back to "Name.pdf"
            var fallback = new FileInfo(Path.Combine(helpDir, AddinName + ".pdf"));
            Logger.Debug("Looking for invariant help file at {0}.", fallback);
            if (fallback.Exists)
               return _helpFile = fallback;

            //fall back to "Name_de.pdf" (as before) in case the chosen HelpFile doesn't exist
            return _helpFile = new FileInfo(Path.Combine(helpDir, AddinName + "_de.pdf"));
         }
      }

      /// <summary>
      /// Gets the logger.
      /// </summary>
      /// <value>The logger.</value>
      public ILogger Logger { get; }

      /// <summary>
      /// Gets the ribbon.
      /// </summary>
      /// <value>The ribbon.</value>
      public AddinRibbon Ribbon { get; }

      /// <summary>
      /// Writes the message.
      /// </summary>
      /// <param name="message">The message.</param>
      public void WriteMessage(string message)
      {
         // Requires an open current document. The trailing newline keeps successive messages on
         // separate lines.
         Application.DocumentManager.CurrentDocument.Editor.WriteMessage(AppDisplayName + ": " + message + "\n");
      }

      /// <summary>
      /// Shows the help file.
      /// </summary>
      public void ShowHelp()
      {
         if (HelpFile.Exists)
         {
            // UseShellExecute lets the system open the PDF with its associated viewer. Without it,
            // starting a non-executable file fails.
            Process.Start(new ProcessStartInfo(HelpFile.FullName) { UseShellExecute = true });
         }
         else
         {
            MessageBox.Show(Resources.NoHelpFound);
            // NoHelpFoundLog is used as a format string, with the help file path as its argument.
            Logger.Warn(Resources.NoHelpFoundLog, HelpFile.FullName);
         }
      }

      /// <summary>
      /// Shows the about dialog.
      /// </summary>
      public virtual void ShowAbout()
      {
         // The description line is left out when AppDescription is null or empty.
         MessageBox.Show($"Version: {AddinAssembly.GetName().Version}" +
                         (!string.IsNullOrEmpty(AppDescription) ? "\n" + AppDescription : string.Empty) +
                         "\n" +
                         AddinAssemblyInformation.GetAddinCopyright(AddinAssembly),
            AppDisplayName);
      }

      /// <summary>
      /// Performs initialization steps for the addin.
      /// </summary>
      public virtual void Initialize()
      {
         //create the ribbon upon initialization if possible - otherwise wait for the ItemInitialized event
         if (ComponentManager.Ribbon != null)
            CreateRibbon();
         else
            ComponentManager.ItemInitialized += componentManager_itemInitialized;

         // This handler is never removed. Every workspace or color theme change calls CreateRibbon
         // again, so CreateRibbon must tolerate repeated calls.
         Application.SystemVariableChanged += (s, e) =>
         {
            if (e.Name == "WSCURRENT" || e.Name == "COLORTHEME")
               CreateRibbon();
         };
      }

      /// <summary>
      /// Waits for the Ribbon to be initialized then sets up the ribbon tab, buttons, etc.
      /// </summary>
      private void componentManager_itemInitialized(object sender, RibbonItemEventArgs e)
      {
         // ItemInitialized fires for many items, so the handler waits until the ribbon itself
         // exists.
         if (ComponentManager.Ribbon != null)
         {
            CreateRibbon();
            ComponentManager.ItemInitialized -= componentManager_itemInitialized; //only trigger once
         }
      }

      /// <summary>
      /// Creates the Ribbon.
      /// </summary>
      protected virtual void CreateRibbon()
      {
         Ribbon.CreateRibbon();
      }

      /// <summary>
      /// Performs addin termination tasks.
      /// </summary>
      public virtual void Terminate()
      {
         Ribbon.Dispose();
      }
   }
}
