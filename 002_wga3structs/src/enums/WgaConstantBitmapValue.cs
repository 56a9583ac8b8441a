/*
 * Extends WgaConstantValue with isBitSet, a check that takes an int and returns a bool.
 */
using wga3.structs.ui;


namespace wga3.structs.enums
{
    public interface WgaConstantBitmapValue : WgaConstantValue
    {
        bool isBitSet(int value);
    }
}
