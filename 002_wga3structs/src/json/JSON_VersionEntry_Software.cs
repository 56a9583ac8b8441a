/*
 * Holds one software version entry as plain public fields with no logic, so anything that fills or
 * reads it works directly on these field names; unset integers stay zero and unset strings stay
 * null.
 */
namespace wga3.structs.json
{
    public class JSON_VersionEntry_Software
    {
        public string image_name;
        public char block_type;
        public int block_version;
        public string device_type;
        public int serial_from;
        public int serial_to;
        public int version_id;
        public string version_id_text;
        public int version_date;
        public string version_text;
        public string version_comment;
        public int image_size;
        public int image_cs;
        public int activation_key;
        public int header_cs;
        public string activation_check;
        public int install_status;
        public int install_date;
        public int install_time;
        public int block_checksum;
    }
}
