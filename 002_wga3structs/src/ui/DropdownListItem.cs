/*
 * Pairs a value with the text a list control shows for it: ToString returns that text. The text
 * comes from the caller, from createSelectionText when the value is a WgaConstantValue, or else
 * from the value's own ToString.
 */
using wga3.structs.enums;

namespace wga3.structs.ui
{
    public class DropdownListItem<T>
    {
        public T value;
        public string text;

        public DropdownListItem(T value, string text)
        {
            this.value = value;
            this.text = text;
        }

        public DropdownListItem(T value)
        {
            this.value = value;
            if (value is WgaConstantValue)
            {
                WgaConstantValue v = (WgaConstantValue)(object)value;
                this.text = v.createSelectionText();
            }
            else
            {
                this.text = value.ToString();
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
