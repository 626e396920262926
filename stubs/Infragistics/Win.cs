// Stand-in for Infragistics.Win: the appearance, value-list items and enums the client controls use.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>Look of an editor; the editors apply ForeColor and the horizontal text alignment.</summary>
    public class Appearance
    {
        public Color ForeColor { get; set; }

        /// <summary>"Left", "Center" or "Right".</summary>
        public string TextHAlignAsString { get; set; }
    }

    public enum AutoCompleteMode
    {
        Default,
        None,
        Append,
        Suggest,
        SuggestAppend
    }

    public enum AlphaBlendMode
    {
        Standard,
        StraightAlphaBlend,
        Disabled
    }

    public enum EmbeddableElementDisplayStyle
    {
        Default,
        Standard,
        Flat,
        StandardUsing3DEffectsOnThemedElements
    }

    /// <summary>An entry of a combo's list: a value added by code, or an element of the bound list.</summary>
    public class ValueListItem
    {
        private readonly string displayText;

        internal ValueListItem(object dataValue, string displayText, object listObject)
        {
            DataValue = dataValue;
            this.displayText = displayText;
            ListObject = listObject;
        }

        public object DataValue { get; }

        /// <summary>The element of the bound list; null for items added by code.</summary>
        public object ListObject { get; }

        public string DisplayText => displayText ?? DataValue?.ToString() ?? "";

        public override string ToString() => DisplayText;
    }

    /// <summary>The items of a combo; the owner is told of every change so it can show them.</summary>
    public class ValueListItemsCollection
    {
        internal readonly List<ValueListItem> List = new List<ValueListItem>();
        private readonly System.Action<bool> changed;

        internal ValueListItemsCollection(System.Action<bool> changed)
        {
            this.changed = changed;
        }

        public int Count => List.Count;

        public ValueListItem Add(object dataValue) => Add(dataValue, null);

        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText, null);
            List.Add(item);
            changed(true);
            return item;
        }

        public void Clear()
        {
            List.Clear();
            changed(false);
        }

        /// <summary>Replaces the items with the elements of a bound list, shown through the display member.</summary>
        internal void Fill(IEnumerable list, string displayMember)
        {
            List.Clear();
            if (list != null)
                foreach (var element in list)
                    List.Add(new ValueListItem(element, Display(element, displayMember), element));
        }

        private static string Display(object element, string displayMember)
        {
            var property = string.IsNullOrEmpty(displayMember) || element == null ? null : element.GetType().GetProperty(displayMember);
            return (property == null ? element : property.GetValue(element, null))?.ToString() ?? "";
        }
    }
}
