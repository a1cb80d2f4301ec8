namespace CRCApp {
    /// <summary>
    /// Call Reset before feeding bytes. Value covers every byte fed since the reset.
    /// </summary>
    public interface ICRC {
        // Summary:
        //     获取CRC的校验值.
        uint Value { get; }

        // Summary:
        //     CRC初始化.
        void Reset();

        // Summary:
        //     从指定的字节流计算CRC值.
        void Crc(int bval);

        // Summary:
        //     从指定的字节流计算CRC值.
        void Crc(byte[] buffer);

        // Summary:
        //     从指定的偏移到长度系列的字节流计算CRC值.
        void Crc(byte[] buf, int off, int len);
    }
}
