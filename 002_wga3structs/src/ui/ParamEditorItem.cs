/*
 * Builds one labeled input for the parameter editor and converts its contents back into typed
 * values. Each static factory creates a Label plus exactly one input control: a TextBox for
 * string, integer and double, a CheckBox for boolean, and a ComboBox for enum choices. getControl
 * returns whichever was created. The getters read the live control state, so they return what the
 * user has entered at the time of the call.
 */
using System;
using System.Windows.Forms;
using wga3.structs.enums;

namespace wga3.structs.ui
{
    public class ParamEditorItem
    {
        public Label label;
        public TextBox textField;
        public CheckBox checkBox;
        public string name;
        /// <summary>
        /// Starts at 40; the text factories set it to the same limit as the TextBox MaxLength, and
        /// the other factories leave 40.
        /// </summary>
        public int maxWidth;
        public ComboBox comboBox;

        public ParamEditorItem(string name)
        {
            this.name = name;
            this.maxWidth = 40;
        }
                                        
        /// <summary>
        /// Checks checkBox, then textField, then comboBox; each factory sets only one of them, so
        /// exactly one control is returned for factory-made items.
        /// </summary>
        public Control getControl()
        {
			if (checkBox != null)
			{
				return checkBox;
			}
			else if (textField != null)
			{
				return textField;
			}
            return comboBox;
        }

        public static ParamEditorItem createStringEditor(string name, string label, string defaultValue)
        {
            ParamEditorItem item = new ParamEditorItem(name);
            item.label = new Label();
            item.label.Text = label;

            item.textField = new TextBox();
            item.textField.MaxLength = 40;
            item.maxWidth = 40;
            if (defaultValue != null)
            {
                item.textField.Text = defaultValue.ToString();
            }

            return item;
        }

        public static ParamEditorItem createIntegerEditor(string name, string label, int? defaultValue)
        {
            ParamEditorItem item = new ParamEditorItem(name);
            item.label = new Label();
            item.label.Text = label;

            item.textField = new TextBox();
            item.textField.MaxLength = 10;
            item.maxWidth = 10;
            if (defaultValue != null)
            {
                item.textField.Text = defaultValue.ToString();
            }

            return item;
        }

        public static ParamEditorItem createDoubleEditor(string name, string label, double? defaultValue)
        {
            ParamEditorItem item = new ParamEditorItem(name);
            item.label = new Label();
            item.label.Text = label;

            item.textField = new TextBox();
            item.textField.MaxLength = 10;
            item.maxWidth = 10;
            if (defaultValue != null)
            {
                item.textField.Text = defaultValue.ToString();
            }

            return item;
        }

        public static ParamEditorItem createBooleanEditor(string name, string label, bool? defaultValue)
        {
            ParamEditorItem item = new ParamEditorItem(name);
            item.label = new Label();
            item.label.Text = label;

            item.checkBox = new CheckBox();
            if (defaultValue != null)
            {
                item.checkBox.Checked = (bool)defaultValue;
            }

            return item;
        }

        public static ParamEditorItem createEnumEditor(string name, string label, WgaConstantValue[] enum_items, WgaConstantValue defaultValue)
        {
            ParamEditorItem item = new ParamEditorItem(name);
            item.label = new Label();
            item.label.Text = label;

            ComboBox v = new ComboBox();
            // DropDownList lets the user pick only from the listed items, so getEnumValue sees
            // either a DropdownListItem or null.
            v.DropDownStyle = ComboBoxStyle.DropDownList;
            // BeginUpdate and EndUpdate hold back redrawing while the items are added.
            v.BeginUpdate();

            foreach(WgaConstantValue enum_item in enum_items)
            {
                v.Items.Add(new DropdownListItem<WgaConstantValue>(enum_item));
            }
            v.EndUpdate();
            if (defaultValue != null)
            {
                foreach (DropdownListItem<WgaConstantValue> entry in v.Items)
                {
                    // Entries are compared with static object.Equals. The loop does not stop at a
                    // match, so with several equal entries the last one is selected, and with none
                    // nothing is selected.
                    if (Equals(entry.value, defaultValue)) v.SelectedItem = entry;
                }
            }
            else
            {
                // With no default the first entry is selected; an empty enum_items makes this
                // throw ArgumentOutOfRangeException.
                v.SelectedIndex = 0;
            }

            item.comboBox = v;

            return item;
        }

        public string getStringValue()
        {
            return this.textField.Text;
        }

        public int? getIntegerValue()
        {
            // Surrounding whitespace is trimmed, so " 42 " gives 42. Empty text, non-numeric text
            // and values beyond the int range make int.Parse throw, and the method returns null.
            string text = this.textField.Text.Trim();
            try
            {
                return int.Parse(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public double? getDoubleValue()
        {
            // double.Parse uses the current culture, so the accepted decimal separator depends on
            // it, as does the ToString used for the default value.
            string text = this.textField.Text.Trim();
            try
            {
                return double.Parse(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool getBooleanValue()
        {
            return this.checkBox.Checked;
        }

        public WgaConstantValue getEnumValue()
        {
            DropdownListItem<WgaConstantValue> v = (DropdownListItem<WgaConstantValue>)
                this.comboBox.SelectedItem;
            if (v == null)
            {
                return null;
            }
            return v.value;
        }
    }
}
