/*
 * Carries the three test-gas concentrations for span calibration in the integer units the device
 * exchanges. It is built either from values or from a device answer, serialized as three two-byte
 * shorts, and logged with both raw and scaled values.
 */
using wga3.structs.enums;

namespace wga3.structs.values
{
    public class SpanCalParameter : WgaStruct
    {
        public int pruefgasCo; //Prüfgasgehalt CO in 1/1000%
        public int pruefgasCo2; //Prüfgasgehalt CO2 in 1/100%
        public int pruefgasPropan; //Prüfgasgehalt Propan in ppm


        public SpanCalParameter(int pruefgasCo, int pruefgasCo2, int pruefgasPropan)
        {
            this.pruefgasCo = pruefgasCo;
            this.pruefgasCo2 = pruefgasCo2;
            this.pruefgasPropan = pruefgasPropan;
        }

        public double getPruefgasCO()
        {
            // Dividing by 1000.0 turns the integer units into percent, for example 3500 gives 3.5.
            return this.pruefgasCo / 1000.0;
        }

        public double getPruefgasCO2()
        {
            // Dividing by 100.0 gives percent, for example 1400 gives 14.0.
            return this.pruefgasCo2 / 100.0;
        }

        public SpanCalParameter(byte[] data)
        {
            string dataTypeName = this.GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(dataTypeName, data);
            // Eight bytes: the leading two, then CO at 2, CO2 at 4 and propane at 6, two bytes
            // each.
            WgaTools.checkWgaMessageForMissingBytes(dataTypeName, byteCount, 8);

            this.pruefgasCo = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 2);
            this.pruefgasCo2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 4);
            this.pruefgasPropan = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 6);
        }

        public byte[] createSerializedData()
        {
            // The request has no leading two bytes, so the fields sit at 0, 2 and 4. checked casts
            // throw OverflowException for values outside the short range rather than truncating
            // them.
            byte[] result = new byte[6];

            WgaBinaryTools_HiByteFirst.shortToByteArray(result, 0, checked((short)this.pruefgasCo));
            WgaBinaryTools_HiByteFirst.shortToByteArray(result, 2, checked((short)this.pruefgasCo2));
            WgaBinaryTools_HiByteFirst.shortToByteArray(result, 4, checked((short)this.pruefgasPropan));

            return result;
        }

        public string createLogData(int indent)
        {
            int varindent = indent + 2;


            WgaValueDescriptionBuilder buf = new WgaValueDescriptionBuilder();

            buf.appendLine(indent, "SpanCalParameter: ");
            buf.appendValue(varindent, "pruefgasCo", pruefgasCo + " (" + getPruefgasCO() + " %)");
            buf.appendValue(varindent, "pruefgasCo2", pruefgasCo2 + " (" + getPruefgasCO2() + " %)");
            buf.appendValue(varindent, "pruefgasPropan", pruefgasPropan + " ppm");


            return buf.getResult();
        }
    }

}
