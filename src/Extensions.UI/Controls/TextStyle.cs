/*
 * Text style selection for combo boxes only. SelectTextStyle lists every text style id of the
 * working database and creates TextStyleComboBoxItem containers, and setting a container's
 * ObjectId makes its SelectedTextStyle read the style name. Asking SelectTextStyle for a list box
 * container throws NotSupportedException, so it cannot back a ListBox<T>.
 */
using Autodesk.AutoCAD.DatabaseServices;

using AutoCAD.Extensions.DatabaseServices;

using System;
using System.Collections.Generic;
using System.Windows;

namespace AutoCAD.Extensions.UI.Controls
{
    public class SelectTextStyle : ISelectDBObject<TextStyleTableRecord>
    {
        public DependencyObject GetContainerForComboBoxItemOverride()
        {
            return new TextStyleComboBoxItem(ObjectId<TextStyleTableRecord>.Null);
        }

        public DependencyObject GetContainerForListBoxItemOverride()
        {
            throw new NotSupportedException();
        }

        public void PrepareContainerForItemOverride(ISelectDBObjectItem<TextStyleTableRecord> element, ObjectId<TextStyleTableRecord> item)
        {
            element.ObjectId = item;
        }

        public IEnumerable<ObjectId<TextStyleTableRecord>> ProvideItemsSource()
        {
            return HostApplicationServices.WorkingDatabase.GetAllTextStyleIds();
        }
    }

    public class SelectedTextStyle : ISelectedDbObject<TextStyleTableRecord>
    {

        /// <summary>
        /// The name is empty until a non-null id is loaded, and a later null id keeps the last
        /// name.
        /// </summary>
        public string TextStyleName { get; private set; } = string.Empty;

        public void UpdateFromObjectId(ObjectId<TextStyleTableRecord> textStyleId)
        {
            if (!textStyleId.IsNull)
            {
                TransactionHelper.Wrap(ta =>
                {
                    // The opened record is disposed as soon as its name has been read.
                    using (var textStyle = textStyleId.GetObject(ta, OpenMode.ForRead))
                    {
                        TextStyleName = textStyle.Name;
                    }
                });
            }
        }
    }

    public class TextStyleComboBox : ComboBox<TextStyleTableRecord>
    {
        static TextStyleComboBox()
        {
            UpdateMetadata(typeof(TextStyleComboBox));
        }

        public TextStyleComboBox() : base(new SelectTextStyle())
        {
        }
    }

    /// <summary>
    /// It has no static constructor, so it keeps the default style key inherited from
    /// System.Windows.Controls.ComboBoxItem rather than one of its own.
    /// </summary>
    public class TextStyleComboBoxItem : ComboBoxItem<TextStyleTableRecord>
    {

        public string TextStyleName => ((SelectedTextStyle)selectedDBObject).TextStyleName;

        public TextStyleComboBoxItem(ObjectId<TextStyleTableRecord> textStyleId) : base(textStyleId, new SelectedTextStyle())
        {
        }
    }
}
