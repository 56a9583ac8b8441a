/*
 * Describes a constant by numeric ID, mnemonic, description, bitmap flag, ID display type and
 * selection text.
 */
using System;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    public interface WgaConstantValue
    {

        int getID();

        String getMnemonic();

        String getDescription();

        bool isBitMapValue();

        EnumIdType getEnumIdType();

        String createSelectionText();
    }
}
