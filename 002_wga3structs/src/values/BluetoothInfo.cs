using System;

namespace wga3.structs.values
{
    public class BluetoothInfo : WgaStruct
    {
        /// <summary>
        /// Flags if all data is complete.
        /// </summary>
        public bool data_complete;

        /// <summary>
        /// Address of the Bluetooth device.
        /// </summary>
        public string address;

        /// <summary>
        /// Name of the Bluetooth device.
        /// </summary>
        public string name;

        /// <summary>
        /// Information about the type of the Bluetooth device. Null if unknown.
        /// </summary>
        public string type;

        public BluetoothInfo(byte[] data)
        {
            string classname = this.GetType().Name;
            int pos = WgaTools.checkWgaMessageForErrorCodes(classname, data);
            WgaTools.checkWgaMessageForMissingBytes(classname, pos, 5, true);

            // Byte 2 is the first byte of the payload, after the two bytes that
            // checkWgaMessageForErrorCodes checks.
            this.data_complete = (data[2] != 0);
            pos = 3;
            this.address = WgaTools.readStringFromMessage(classname, data, pos, false);
            // Each string seems to take a 2-byte length prefix plus its characters. For example, a
            // 17-character address moves pos from 3 to 22.
            pos += 2 + this.address.Length;
            this.name = WgaTools.readStringFromMessage(classname, data, pos, false);  
            pos += 2 + this.name.Length;
            // The last argument true allows this trailing string to be missing.
            this.type = WgaTools.readStringFromMessage(classname, data, pos, true);   // steht am Ende und ist optional
        }

        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent)
        {
            int _increaseIndent = indent + 2;  // Indent for values of sub-elements
            WgaValueDescriptionBuilder pdb = new WgaValueDescriptionBuilder();
            pdb.appendLine(indent, "BluetoothInfo: ");
            pdb.appendValue(_increaseIndent, "address", this.address);
            pdb.appendValue(_increaseIndent, "name", this.name);
            pdb.appendValue(_increaseIndent, "type", this.type);
            return pdb.getResult();
        }
    }
}
