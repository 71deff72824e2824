using AutoCAD.Extensions.UI.Properties;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// The ribbon buttons of an add-in: one for each command method of the add-in assembly that has an
   /// <see cref="AbstractRibbonButtonAttribute"/>, in a panel titled with the add-in's name on the tab that
   /// the <see cref="AddinTabAttribute"/> of the method, of its class or <see cref="AutoCADAddin.DefaultAddinTabId"/> names.
   /// </summary>
   public class AddinRibbon : IDisposable
   {
      private readonly AutoCADAddin _addin;
      private readonly List<(RibbonTab Tab, RibbonPanel Panel)> _panels = new List<(RibbonTab, RibbonPanel)>();
      private readonly List<RibbonTab> _createdTabs = new List<RibbonTab>();

      /// <summary>
      /// Initializes a new instance of the <see cref="AddinRibbon"/> class.
      /// </summary>
      /// <param name="addin">The add-in.</param>
      public AddinRibbon(AutoCADAddin addin)
      {
         _addin = addin;
      }

      /// <summary>
      /// Creates the buttons, replacing those created before. Does nothing while AutoCAD has no ribbon.
      /// </summary>
      public void CreateRibbon()
      {
         if (ComponentManager.Ribbon is RibbonControl ribbon)
            CreateRibbon(ribbon);
      }

      /// <summary>
      /// Takes the panels off the ribbon, and the tabs that were created for them.
      /// </summary>
      public void Dispose()
      {
         foreach (var (tab, panel) in _panels)
            tab.Panels.Remove(panel);
         foreach (var tab in _createdTabs)
            ComponentManager.Ribbon?.Tabs.Remove(tab);
         _panels.Clear();
         _createdTabs.Clear();
      }

      private void CreateRibbon(RibbonControl ribbon)
      {
         Dispose();
         //COLORTHEME 0 is the dark theme
         var dark = Convert.ToInt32(Application.GetSystemVariable("COLORTHEME")) == 0;
         var methods = _addin.AddinAssembly.GetTypes()
                                           .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly));
         foreach (var method in methods)
         {
            var command = method.GetCustomAttribute<CommandMethodAttribute>();
            var button = method.GetCustomAttribute<AbstractRibbonButtonAttribute>();
            var tab = method.GetCustomAttribute<AddinTabAttribute>()
                      ?? method.DeclaringType.GetCustomAttribute<AddinTabAttribute>()
                      ?? _addin.DefaultAddinTabId;
            if (command != null && button != null && tab != null)
               GetPanel(ribbon, tab.Id).Source!.Items.Add(CreateButton(command.GlobalName, button, dark));
         }
      }

      /// <summary>
      /// Gets the add-in's panel on the tab, creating the panel, and the tab if the ribbon has none of that id.
      /// </summary>
      private RibbonPanel GetPanel(RibbonControl ribbon, string tabId)
      {
         var panel = _panels.Find(p => p.Tab.Id == tabId).Panel;
         if (panel != null)
            return panel;

         var tab = ribbon.Tabs.FirstOrDefault(t => t.Id == tabId);
         if (tab == null)
         {
            tab = new RibbonTab { Id = tabId, Title = Resources.ResourceManager.GetString(tabId, Resources.Culture) ?? tabId };
            ribbon.Tabs.Add(tab);
            _createdTabs.Add(tab);
         }
         panel = new RibbonPanel { Source = new RibbonPanelSource { Title = _addin.AppDisplayName } };
         tab.Panels.Add(panel);
         _panels.Add((tab, panel));
         return panel;
      }

      private RibbonButton CreateButton(string command, AbstractRibbonButtonAttribute attribute, bool dark)
      {
         var logger = _addin.Logger;
         return new RibbonButton
         {
            Text = attribute.GetText(),
            ShowText = true,
            Size = RibbonItemSize.Large,
            ToolTip = new RibbonToolTip
            {
               Title = attribute.GetText(),
               Content = attribute.GetToolTip(),
               HelpSource = attribute.GetHelpSource(_addin),
            },
            LargeImage = (dark ? attribute.GetLargeImageDark(logger) : null) ?? attribute.GetLargeImage(logger),
            Image = (dark ? attribute.GetSmallImageDark(logger) : null) ?? attribute.GetSmallImage(logger),
            CommandHandler = new RibbonCommandHandler(() =>
               Application.DocumentManager.CurrentDocument.SendStringToExecute(command + " ", true, false, true)),
         };
      }
   }
}
