using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;

using System.Collections.Generic;
using System.Windows;

namespace AutoCAD.Extensions.UI.Controls
{
    /// <summary>
    /// Provides access to an item source and the control which is associated to each item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISelectDBObject<T> where T : DBObject
    {
        /// <summary>
        /// Method to provide the items which have to appear in the control.
        /// </summary>
        IEnumerable<ObjectId<T>> ProvideItemsSource();

        /// <summary>
        /// Method to provide the control which is used for each item in the combobox drop-down list.
        /// </summary>
        DependencyObject GetContainerForComboBoxItemOverride();

        /// <summary>
        /// Method to provide the control which is used for eh item in the listbox.
        /// </summary>
        DependencyObject GetContainerForListBoxItemOverride();

        /// <summary>
        /// Method to prepare the control for the item.
        /// </summary>
        void PrepareContainerForItemOverride(ISelectDBObjectItem<T> element, ObjectId<T> item);
    }

    /// <summary>
    /// Common property we need from items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISelectDBObjectItem<T> where T : DBObject
    {
        /// <summary>
        /// The wrapped <see cref="ObjectId{T}"/>.
        /// </summary>
        ObjectId<T> ObjectId { get; set; }
    }

    /// <summary>
    /// Holds the display data of one item. Each item control owns its own instance and reads it
    /// through its properties after every id change. A null id leaves the data as it was. The item
    /// subclasses cast it back to the concrete type, so the instance passed to the item constructor
    /// must match the type those properties expect.
    /// </summary>
    public interface ISelectedDbObject<T> where T : DBObject
    {
        /// <summary>
        /// Update data to display according to <paramref name="objectId"/>.
        /// </summary>
        void UpdateFromObjectId(ObjectId<T> objectId);
    }
}
