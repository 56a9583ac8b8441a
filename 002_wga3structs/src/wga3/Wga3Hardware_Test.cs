/*
 * Runs a Wga3Hardware instance end to end: run opens it through a Bluetooth serial port provider,
 * calls startApplication and then closeWga3. The instance is built with a null argument and kept
 * in a field shared by run and main. That lets main's handler print any exception from run and
 * then call closeWga3 on the same instance, printing a failure there too. readFile and dump are
 * byte helpers.
 */
using System;
using System.Text;
using System.IO;
using wga3.structs;


namespace wga3
{
    public class Wga3Hardware_Test
    {
        Wga3Hardware wga3 = new Wga3Hardware(null);

        public void run()
        {
            String COM_NAME = "0012f3306a51";
            win32tools.classes.BluetoothSerialPortProvider port = new win32tools.classes.BluetoothSerialPortProvider(COM_NAME, "");
            wga3.openWga3_Serial(port);
            wga3.startApplication();

            wga3.closeWga3();
        }


        private byte[] readFile(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            FileStream fs = fi.OpenRead();
            // checked makes a file longer than int.MaxValue bytes throw OverflowException instead
            // of truncating the length.
            int length = checked((int)(fi.Length));
            try
            {
                byte[] data = new byte[length];
                int read = fs.Read(data, 0, length);
                if (read != length) throw new IOException("Could not read expected number of bytes ("+length+") in file "+fi.Name);
                return data;
            }
            finally
            {
                fs.Close();
            }
            
        }
        private string dump(byte[] data, int offset, int length)
        {


            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                // The space goes before every byte but the first, so three bytes give three values
                // separated by two spaces.
                if (i > 0) sb.Append(' ');
                sb.Append(WgaTools.formatHex2(data[offset++]));
            }
            return sb.ToString();


        }

        public static void main(String[] args)
        {
            Wga3Hardware_Test myApp = new Wga3Hardware_Test();
            try
            {
                myApp.run();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try
                {
                    myApp.wga3.closeWga3();
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("Exception when Closing: ");
                    Console.WriteLine(ex2);
                }
            }
        }
    }
}
