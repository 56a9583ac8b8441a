/*
 * Decodes a span calibration status answer: control code, status bitmask, pc, retCode and global
 * status, then the measured gas, pump and pressure values. The constructor has WgaTools check the
 * error code and a 32-byte minimum, then reads fixed offsets with the HiByteFirst helpers. The
 * getters scale the raw integers into the units noted beside them, while createLogData logs the
 * raw integers and expands the status bits through SpanCalStatusDetails.
 */
using wga3.structs.enums;

namespace wga3.structs.values
{
    public class SpanCalStatus : WgaStruct
    {
        public SpanCalCtrlValues control;
        public int spancalStatus;
        public int pc;
        public int retCode;
        public int globalStatus;
        public int co;
        public int co2;
        public int o2;
        public int propan;
        public int pef;
        public int druck;
        public int sollDruck;

        public SpanCalStatus(byte[] data)
        {
            string dataTypeName = this.GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(dataTypeName, data);
            // 32 bytes cover the last field, since sollDruck ends at index 31.
            WgaTools.checkWgaMessageForMissingBytes(dataTypeName, byteCount, 32);

            int tempCtrl_value = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
            this.control = SpanCalCtrlValues.getItemForId(tempCtrl_value);
            WgaTools.checkWgaMessageForInvalidControl(dataTypeName, tempCtrl_value, typeof(SpanCalCtrlValues), this.control);

            this.spancalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
            this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
            this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
            this.globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
            this.co = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 16);
            this.co2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 18);
            this.o2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 20);
            // propan is a four-byte int at 22-25, unlike its two-byte neighbours, which pushes pef
            // to 26.
            this.propan = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 22);
            this.pef = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 26);
            this.druck = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 28);
            this.sollDruck = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 30);
        }

        /// <summary>
        /// For example co 1250 gives 1.25.
        /// </summary>
        public double getCO()
        {
            //% Vol.
            return this.co / 1000.0;
        }

        /// <summary>
        /// For example co2 1400 gives 14.0.
        /// </summary>
        public double getCO2()
        {
            //% Vol.
            return this.co2 / 100.0;
        }

        /// <summary>
        /// propan is already in ppm, so it is returned unscaled.
        /// </summary>
        public double getHC()
        {
            //ppm
            return this.propan;
        }

        /// <summary>
        /// Tenths of a millibar: 10132 gives 1013.2.
        /// </summary>
        public double getDruck()
        {
            //mbar
            return this.druck / 10.0;
        }

        public double getSollDruck()
        {
            //mbar
            return this.sollDruck / 10.0;
        }

        /// <summary>
        /// Thousandths: 950 gives 0.95.
        /// </summary>
        public double getPEF()
        {
            //Pumpeneffizienz Faktor
            return this.pef / 1000.0;
        }

        public string createLogData(int indent)
        {
            int varindent = indent + 2;


            WgaValueDescriptionBuilder buf = new WgaValueDescriptionBuilder();

            // Logs under the header GasJustStatus and prints the raw integers, not the scaled
            // getter values; o2 has no getter and appears only here.
            buf.appendLine(indent, "GasJustStatus: ");
            buf.appendValue(varindent, "control", control);
            buf.appendValue(varindent, "spancalStatus", "0b" + WgaTools.formatBin32(spancalStatus));
            SpanCalStatusDetails spancalstatusDetails = new SpanCalStatusDetails(spancalStatus);
            buf.append(spancalstatusDetails.createLogData(indent + 4, true));
            buf.appendValue(varindent, "pc", pc);
            buf.appendValue(varindent, "retCode", retCode);
            buf.appendValue(varindent, "globalStatus", "0b" + WgaTools.formatBin32(globalStatus));
            buf.appendValue(varindent, "co", co);
            buf.appendValue(varindent, "co2", co2);
            buf.appendValue(varindent, "o2", o2);
            buf.appendValue(varindent, "propan", propan);
            buf.appendValue(varindent, "pef", pef);
            buf.appendValue(varindent, "druck", druck);
            buf.appendValue(varindent, "sollDruck", sollDruck);

            return buf.getResult();
        }

    }

}
