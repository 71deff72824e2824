/*
 * A generic combo box whose items are ObjectId<T> values of AutoCAD database objects. All
 * type-specific work goes through the ISelectDBObject<T> passed to the constructor: it supplies
 * the ids, builds an item container, and fills each container with its id. The items load when
 * Initialized fires, and subclasses can reload them through updateItemsSource.
 */
using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AutoCAD.Extensions.UI.Controls
{
    /// <summary>
    /// A <see cref="ComboBox"/> for the selection of <see cref="DBObject"/>s.
    /// </summary>
    public abstract class ComboBox<T> : ComboBox where T : DBObject
    {
        /// <summary>
        /// The strategy used for loading, container creation and container preparation; it is set
        /// once in the constructor.
        /// </summary>
        protected readonly ISelectDBObject<T> _selectDBObject;

        /// <summary>
        /// Add a null <see cref="ObjectId{T}"/> to the items.
        /// </summary>
        public bool AddNullItem { get; set; } = false;

        public ComboBox(ISelectDBObject<T> selectDBObject)
        {
            _selectDBObject = selectDBObject;
            Initialized += (s, e) => updateItemsSource();
        }

        protected void updateItemsSource()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            if (AddNullItem)
            {
                // Union puts the null id after the provided ids and leaves it out if it is already
                // among them.
                ItemsSource = _selectDBObject.ProvideItemsSource().Union([ObjectId<T>.Null]);
            }
            else
            {
                ItemsSource = _selectDBObject.ProvideItemsSource();
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return _selectDBObject.GetContainerForComboBoxItemOverride();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            // The casts need the strategy's containers to implement ISelectDBObjectItem<T> and
            // every item to be an ObjectId<T>; otherwise an InvalidCastException is thrown.
            _selectDBObject.PrepareContainerForItemOverride((ISelectDBObjectItem<T>)element, (ObjectId<T>)item);
        }

        protected static void UpdateMetadata(Type type)
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(type,
                           new FrameworkPropertyMetadata(type));
        }
    }
}
