// Stands in for AutoCAD's API (Autodesk.Windows, the ribbon of AdWindows, and Autodesk.AutoCAD.Windows.Data):
// only the members this project calls. A console host has no ribbon: ComponentManager.Ribbon stays null
// unless a host sets one.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace Autodesk.Windows
{
   public static class ComponentManager
   {
      public static RibbonControl? Ribbon { get; set; }

      /// <summary>
      /// Raised by the host as parts of its user interface, the ribbon among them, are initialized.
      /// </summary>
      public static event EventHandler<RibbonItemEventArgs>? ItemInitialized;
   }

   public class RibbonItemEventArgs : EventArgs
   {
   }

   public class RibbonControl
   {
      public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
   }

   public class RibbonTab
   {
      public string? Id { get; set; }

      public string? Title { get; set; }

      public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
   }

   public class RibbonPanel
   {
      public RibbonPanelSource? Source { get; set; }
   }

   public class RibbonPanelSource
   {
      public string? Title { get; set; }

      public List<RibbonItem> Items { get; } = new List<RibbonItem>();
   }

   public enum RibbonItemSize
   {
      Standard,
      Large,
   }

   public class RibbonItem
   {
      public string? Text { get; set; }

      public bool ShowText { get; set; }

      public RibbonItemSize Size { get; set; }

      public object? ToolTip { get; set; }

      public ImageSource? LargeImage { get; set; }

      public ImageSource? Image { get; set; }
   }

   public class RibbonButton : RibbonItem
   {
      public ICommand? CommandHandler { get; set; }
   }

   public class RibbonToolTip
   {
      public string? Title { get; set; }

      public object? Content { get; set; }

      public Uri? HelpSource { get; set; }
   }
}

namespace Autodesk.AutoCAD.Windows.Data
{
   /// <summary>
   /// The hatch patterns the host offers.
   /// </summary>
   public class HatchPatterns
   {
      public static HatchPatterns Instance { get; } = new HatchPatterns();

      public List<string> AllPatterns { get; } = new List<string> { "SOLID", "ANGLE", "ANSI31", "ANSI37", "AR-BRSTD", "BRICK", "CROSS", "DOTS", "EARTH", "GRAVEL", "HONEY", "LINE", "NET" };
   }
}
