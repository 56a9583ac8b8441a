/*
 * Lists four ID display types, Int and three Hex variants, returned by
 * WgaConstantValue.getEnumIdType.
 */
using wga3.structs;

namespace wga3.structs.ui
{
    public enum EnumIdType
    {
        Int,
        Hex2,
        Hex4,
        Hex8
    }
}
