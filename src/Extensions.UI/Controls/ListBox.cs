/*
 * The list box counterpart of the generic combo box. The ISelectDBObject<T> strategy supplies the
 * ids, the list box item containers and their preparation, and the items load when Initialized
 * fires. Unlike the combo box, it never adds a null item.
 */
using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace AutoCAD.Extensions.UI.Controls
{
    public abstract class ListBox<T> : ListBox where T : DBObject
    {
        protected readonly ISelectDBObject<T> _selectDBObject;

        public ListBox(ISelectDBObject<T> selectDBObject)
        {
            _selectDBObject = selectDBObject;
            Initialized += (s, e) => updateItemsSource();
        }

        protected void updateItemsSource()
        {
            // In the designer the AutoCAD database is not queried, so the list stays empty.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            ItemsSource = _selectDBObject.ProvideItemsSource();
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return _selectDBObject.GetContainerForListBoxItemOverride();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, Object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            // This needs the strategy's list box containers to implement ISelectDBObjectItem<T>.
            _selectDBObject.PrepareContainerForItemOverride((ISelectDBObjectItem<T>)element, (ObjectId<T>)item);
        }

        protected static void UpdateMetadata(Type type)
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(type,
                           new FrameworkPropertyMetadata(type));
        }
    }
}
