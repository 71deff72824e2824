/*
 * Layer selection controls built on the generic combo box and list box. SelectLayer supplies every
 * layer id of the working database and creates LayerComboBoxItem or LayerListBoxItem containers
 * with a null id. Preparing a container sets its ObjectId, which makes its SelectedLayer read the
 * layer's name and color. The item classes expose those values as LayerName and LayerColor.
 * LayerComboBox can also create a layer from its typed text, and LayerListWindow hosts a
 * LayerListBox.
 */
using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;
using AutoCAD.Extensions.UI.Dialogs;

using System;
using System.Collections.Generic;
using System.Windows;
using Colors = System.Windows.Media.Colors;

namespace AutoCAD.Extensions.UI.Controls
{
    public class SelectLayer : ISelectDBObject<LayerTableRecord>
    {
        public DependencyObject GetContainerForComboBoxItemOverride()
        {
            // The container starts empty, and PrepareContainerForItemOverride gives it its real id
            // afterwards.
            return new LayerComboBoxItem(ObjectId<LayerTableRecord>.Null);
        }

        public DependencyObject GetContainerForListBoxItemOverride()
        {
            return new LayerListBoxItem(ObjectId<LayerTableRecord>.Null);
        }

        public void PrepareContainerForItemOverride(ISelectDBObjectItem<LayerTableRecord> element, ObjectId<LayerTableRecord> item)
        {
            // Setting this property fires the item's change callback, which reloads the layer's
            // name and color.
            element.ObjectId = item;
        }

        public IEnumerable<ObjectId<LayerTableRecord>> ProvideItemsSource()
        {
            return HostApplicationServices.WorkingDatabase.GetAllLayerIds();
        }
    }

    /// <summary>
    /// Holds the name and color of one layer, and each item owns its own instance.
    /// </summary>
    public class SelectedLayer : ISelectedDbObject<LayerTableRecord>
    {
        public System.Windows.Media.Color LayerColor { get; private set; }
        public string LayerName { get; private set; } = string.Empty;

        public void UpdateFromObjectId(ObjectId<LayerTableRecord> layerId)
        {
            // A null id leaves the previous name and color unchanged; a new instance starts with
            // an empty name and the default color.
            if (!layerId.IsNull)
            {
                // Opens the layer read-only in the working database, the same database that
                // SelectLayer lists.
                using (var t = HostApplicationServices.WorkingDatabase.TransactionManager.StartOpenCloseTransaction())
                {
                    var layer = (LayerTableRecord)t.GetObject((ObjectId)layerId, OpenMode.ForRead);
                    LayerName = layer.Name;
                    var c = layer.Color.ColorValue;
                    // The layer's color value supplies ARGB bytes that are copied one to one into
                    // a WPF color.
                    LayerColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
                    t.Commit();
                }
            }
        }
    }

    /// <summary>
    /// A <see cref="ComboBox"/> to select a <see cref="LayerTableRecord"/>.
    /// </summary>
    public class LayerComboBox : ComboBox<LayerTableRecord>
    {
        static LayerComboBox()
        {
            // Makes the control use a style keyed by LayerComboBox, so its look comes from that
            // style.
            UpdateMetadata(typeof(LayerComboBox));
        }

        public LayerComboBox() : base(new SelectLayer())
        {
        }

        /// <summary>
        /// Create a new <see cref="LayerTableRecord"/> from the text filed of this 
        /// <see cref="LayerComboBox"/> and select it if it successes.
        /// </summary>
        /// <returns>ObjectId of created or retrievd <see cref="LayerTableRecord"/></returns>
        /// <exception cref="Autodesk.AutoCAD.Runtime.Exception">
        /// If the layer name is invalid.
        /// </exception>
        public ObjectId<LayerTableRecord> CreateEnteredLayer()
        {
            var id = HostApplicationServices.WorkingDatabase.CreateLayer(Text);
            // The list is reloaded first so the new id is among the items when it is selected.
            updateItemsSource();
            SelectedItem = id;
            return id;
        }
    }

    public class LayerComboBoxItem : ComboBoxItem<LayerTableRecord>
    {
        static LayerComboBoxItem()
        {
            UpdateMetadata(typeof(LayerComboBoxItem));
        }

        public string LayerName => ((SelectedLayer)selectedDBObject).LayerName;

        public System.Windows.Media.Color LayerColor => ((SelectedLayer)selectedDBObject).LayerColor;

        public LayerComboBoxItem(ObjectId<LayerTableRecord> layerId) : base(layerId, new SelectedLayer())
        {
        }
    }

    public class LayerListBoxItem : ListBoxItem<LayerTableRecord>
    {
        static LayerListBoxItem()
        {
            UpdateMetadata(typeof(LayerListBoxItem));
        }

        public string LayerName => ((SelectedLayer)selectedDBObject).LayerName;

        public System.Windows.Media.Color LayerColor => ((SelectedLayer)selectedDBObject).LayerColor;

        public LayerListBoxItem(ObjectId<LayerTableRecord> layerId) : base(layerId, new SelectedLayer())
        {
        }
    }

    /// <summary>
    /// A <see cref="ListBox"/> to select a <see cref="LayerTableRecord"/>.
    /// </summary>
    public class LayerListBox : ListBox<LayerTableRecord>
    {
        static LayerListBox()
        {
            UpdateMetadata(typeof(LayerListBox));
        }

        public LayerListBox() : base(new SelectLayer())
        {
        }
    }

    public class LayerListWindow : ListWindow<LayerTableRecord>
    {
        public LayerListWindow() : base(new LayerListBox())
        {
        }
    }
}
