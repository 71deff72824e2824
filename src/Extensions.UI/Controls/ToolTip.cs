using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace AutoCAD.Extensions.UI.Controls
{
    /// <summary>
    /// A <see cref="System.Windows.Controls.ToolTip"/> for non-moving purposes. It turns off the AutoCAD tooltips when
    /// it is created and turns them on again when disposed.
    /// </summary>
    public class ToolTip : System.Windows.Controls.ToolTip, IDisposable
    {
        readonly object tooltipsValue;

        public ToolTip()
        {
            // The previous value is kept so that Dispose can restore it. 0 turns the AutoCAD
            // tooltips off while this tooltip is in use.
            tooltipsValue = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("TOOLTIPS");
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("TOOLTIPS", 0);
        }

        public void UpdateContent(object content)
        {
            // The popup is closed and reopened so that it is shown again with the new content.
            IsOpen = false;
            Content = content;
            IsOpen = true;
        }

        public void Dispose()
        {
            // TOOLTIPS stays at 0 until this runs.
            IsOpen = false;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("TOOLTIPS", tooltipsValue);
        }
    }
}
