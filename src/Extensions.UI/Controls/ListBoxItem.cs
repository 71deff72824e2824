/*
 * A base list box item that works like the combo box item. The wrapped ObjectId<T> lives in a
 * dependency property, and both the constructor and each change of that property pass the id to
 * the ISelectedDbObject<T> helper, which loads the data the item displays.
 */
using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;

using System;
using System.Windows;

namespace AutoCAD.Extensions.UI.Controls
{
    public abstract class ListBoxItem<T> : System.Windows.Controls.ListBoxItem, ISelectDBObjectItem<T>
        where T : DBObject
    {
        public static readonly DependencyProperty ObjectIdProperty =
                                DependencyProperty.Register("ObjectId", typeof(ObjectId<T>),
                                    typeof(ListBoxItem<T>), new PropertyMetadata(ObjectId<T>.Null, ObjectIdChanged));

        /// <summary>
        /// Holds the loaded display data, and derived items cast it to their concrete type to
        /// expose it.
        /// </summary>
        protected ISelectedDbObject<T> selectedDBObject;

        public ListBoxItem(ObjectId<T> objectId, ISelectedDbObject<T> selectedDBObject)
        {
            // The helper must be stored before the first update, because that update uses it.
            this.selectedDBObject = selectedDBObject;
            UpdateFromObjectId(objectId);
        }

        protected static void UpdateMetadata(Type type)
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(type,
                           new FrameworkPropertyMetadata(type));
        }

        public ObjectId<T> ObjectId
        {
            get => (ObjectId<T>)GetValue(ObjectIdProperty);
            set => SetValue(ObjectIdProperty, value);
        }

        private static void ObjectIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ListBoxItem<T>)d).UpdateFromObjectId((ObjectId<T>)e.NewValue);
        }

        protected void UpdateFromObjectId(ObjectId<T> objectId)
        {
            selectedDBObject.UpdateFromObjectId(objectId);
        }
    }
}
