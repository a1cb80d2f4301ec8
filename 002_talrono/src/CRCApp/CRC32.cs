namespace CRCApp {
    /// <summary>
    /// CRC-32 (the zip/PNG one: polynomial 0xEDB88320 reflected, start 0xFFFFFFFF, result
    /// inverted). A new object starts reset, and "123456789" gives 0xCBF43926.
    /// </summary>
    public class CRC32 : ICRC {
        static readonly uint[] table = makeTable();
        uint crc = 0xFFFFFFFF;

        static uint[] makeTable() {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++) {
                uint c = n;
                for (int k = 0; k < 8; k++) {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                t[n] = c;
            }
            return t;
        }

        public uint Value {
            get { return crc ^ 0xFFFFFFFF; }
        }

        public void Reset() {
            crc = 0xFFFFFFFF;
        }

        /// <summary>
        /// Feeds the low byte of bval.
        /// </summary>
        public void Crc(int bval) {
            crc = table[(crc ^ (uint)bval) & 0xFF] ^ (crc >> 8);
        }

        public void Crc(byte[] buffer) {
            Crc(buffer, 0, buffer.Length);
        }

        public void Crc(byte[] buf, int off, int len) {
            for (int i = off; i < off + len; i++) {
                crc = table[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            }
        }
    }
}
