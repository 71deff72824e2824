using AutoCAD.Extensions.DatabaseServices;
using AutoCAD.Extensions.UI.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.IO;

namespace SampleAddin
{
   /// <summary>
   /// A sample add-in: its command creates the layers the user names, then lists all layers of the drawing.
   /// </summary>
   public class SampleAddin : AutoCADAddin
   {
      public SampleAddin() : base(typeof(SampleAddin))
      {
      }

      [CommandMethod("SAMPLELAYERS")]
      [RibbonButton(Text = "Sample layers", ToolTip = "Creates layers and lists all layers of the drawing.")]
      public void CreateLayers()
      {
         var document = Application.DocumentManager.CurrentDocument;
         for (var name = document.Editor.GetString("\nLayer name: ");
              name.Status == PromptStatus.OK && name.StringResult != "";
              name = document.Editor.GetString("\nLayer name: "))
         {
            try
            {
               document.Database.CreateLayer(name.StringResult!);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
               WriteMessage($"'{name.StringResult}' is no layer name: {ex.Message}");
            }
         }

         TransactionHelper.Wrap(ta =>
         {
            foreach (var layerId in document.Database.GetAllLayerIds())
               WriteMessage("Layer " + layerId.GetObject(ta, OpenMode.ForRead).Name);
         });
      }

      /// <summary>
      /// Does AutoCAD's part: loads the add-in, runs its command on the layer names given as arguments
      /// (else on standard input, a name a line) and unloads the add-in.
      /// </summary>
      public static void Main(string[] args)
      {
         if (args.Length > 0)
            Console.SetIn(new StringReader(string.Join("\n", args)));

         var addin = new SampleAddin();
         addin.Initialize();
         addin.CreateLayers();
         addin.Terminate();
      }
   }
}
