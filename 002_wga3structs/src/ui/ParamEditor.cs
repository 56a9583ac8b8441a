/*
 * Keeps an ordered set of named parameter inputs and reads their values back by name. Each add
 * method has ParamEditorItem build the item, appends it to items and indexes it by name in
 * items_lookup. The get methods look the name up and delegate to the item's getter of the same
 * kind. Both collections must change together, and clear and the add methods keep them in step.
 */
using System.Collections.Generic;
using wga3.structs.enums;

namespace wga3.structs.ui
{
    public class ParamEditor
    {
        /// <summary>
        /// Keeps insertion order, which items_lookup does not give.
        /// </summary>
        public List<ParamEditorItem> items;
        private Dictionary<string, ParamEditorItem> items_lookup;

        public ParamEditor()
        {
            this.items = new List<ParamEditorItem>();
            this.items_lookup = new Dictionary<string, ParamEditorItem>();
        }

        public void clear()
        {
            items.Clear();
            items_lookup.Clear();
        }

        public void addStringEditor(string name, string label, string defaultValue)
        {
            ParamEditorItem item = ParamEditorItem.createStringEditor(name, label, defaultValue);
            items.Add(item);
            // Names must be unique: Dictionary.Add throws ArgumentException on a repeated name,
            // after the item has already been appended to items.
            items_lookup.Add(item.name, item);
        }

        public void addIntegerEditor(string name, string label, int? defaultValue)
        {
            ParamEditorItem item = ParamEditorItem.createIntegerEditor(name, label, defaultValue);
            items.Add(item);
            items_lookup.Add(item.name, item);
        }

        public void addDoubleEditor(string name, string label, double? defaultValue)
        {
            ParamEditorItem item = ParamEditorItem.createDoubleEditor(name, label, defaultValue);
            items.Add(item);
            items_lookup.Add(item.name, item);
        }

        public void addBooleanEditor(string name, string label, bool? defaultValue)
        {
            ParamEditorItem item = ParamEditorItem.createBooleanEditor(name, label, defaultValue);
            items.Add(item);
            items_lookup.Add(item.name, item);
        }

        public void addEnumEditor(string name, string label, WgaConstantValue[] enum_items, WgaConstantValue defaultValue)
        {
            ParamEditorItem item = ParamEditorItem.createEnumEditor(name, label, enum_items, defaultValue);
            items.Add(item);
            items_lookup.Add(item.name, item);
        }

        /// <summary>
        /// Returns null for an unknown name. Otherwise the name must belong to an item created by
        /// the matching add method, since a getter of another kind reaches a control the item does
        /// not have.
        /// </summary>
        public string getStringValue(string name)
        {
            if (!items_lookup.ContainsKey(name)) return null;

            ParamEditorItem item = items_lookup[name];
            if (item == null) return null;
            return item.getStringValue();
        }

        /// <summary>
        /// Null here means either an unknown name or text that does not parse as an integer;
        /// callers cannot tell the two apart.
        /// </summary>
        public int? getIntegerValue(string name)
        {
            if (!items_lookup.ContainsKey(name)) return null;

            ParamEditorItem item = items_lookup[name];
            if (item == null) return null;
            return item.getIntegerValue();
        }

        public double? getDoubleValue(string name)
        {
            if (!items_lookup.ContainsKey(name)) return null;

            ParamEditorItem item = items_lookup[name];
            if (item == null) return null;
            return item.getDoubleValue();
        }


        /// <summary>
        /// The item returns a plain bool, which is lifted to bool? so an unknown name can yield
        /// null.
        /// </summary>
        public bool? getBooleanValue(string name)
        {
            if (!items_lookup.ContainsKey(name)) return null;

            ParamEditorItem item = items_lookup[name];
            if (item == null) return null;
            return item.getBooleanValue();
        }

        public WgaConstantValue getEnumValue(string name)
        {
            if (!items_lookup.ContainsKey(name)) return null;

            ParamEditorItem item = items_lookup[name];
            if (item == null) return null;
            return item.getEnumValue();
        }
    }
}
