/*
 * Keeps the stored box code in a one-line text file in the current working directory. The
 * constructor loads it, and write saves mac_adr back, replacing the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security;

namespace WgaApp.structs
{
    public class ConnectionProperties
    {
        public string configFile = System.Environment.CurrentDirectory + "/connection.miniaucfg";
        public String mac_adr = "";

        /// <summary>
        /// A missing file is silent and leaves mac_adr empty; any other failure to open it is shown
        /// in a message box.
        /// </summary>
        public ConnectionProperties()
        {
            try
            {
                load();
            }
            catch (FileNotFoundException)
            {
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        public void setToDefaultValues()
        {
            mac_adr = "";
        }

        public void load()
        {
            StreamReader reader = new StreamReader(configFile);
            try
            {
                // Only the first line is read. An empty file makes ReadLine return null, and the
                // resulting exception is printed to the console with mac_adr left as before.
                mac_adr = reader.ReadLine().Trim();

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                reader.Close();
            }
        }

        public void write()
        {
            StreamWriter writer = new StreamWriter(configFile);
            try
            {
                writer.WriteLine(mac_adr);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                writer.Close();
            }
        }
    }
}
