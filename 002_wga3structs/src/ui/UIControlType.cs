/*
 * Enumerates three UI control kinds: a text field, a checkbox and a dropdown list.
 */
namespace wga3.structs.ui
{
    public enum UIControlType
    {
        TextField,
        Checkbox,
        DropdownList
    }
}
