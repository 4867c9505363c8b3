/*
 * Computes a 32-bit checksum of a key string into Value, using the algorithm picked by the
 * ChecksumTypes value given to the constructor. CalculateChecksum resets Value and the register
 * constants, passes the key through LicenseKey.DisposeAssembly, then runs one pass over the
 * result. The Raw pass feeds each character through a 16-bit register and sums the bytes it
 * produces. The TCP pass adds characters as big-endian 16-bit pairs, folds carries back in and
 * complements the sum. Any other type leaves Value at zero.
 */
namespace Solmeren.Licensing
{
    /// <summary>
    /// Klasa przechowująca i obliczająca sumę kontrole klucza ewaluacji. 
    /// </summary>
    public class Checksum
    {
        private ChecksumTypes Type;
        private ushort _register;
        private ushort _multiplier;
        private ushort _increment;
        private uint _value;

        public Checksum(ChecksumTypes type)
        {
            this.Type = type;
        }

        /// <summary>
        /// Suma kontrolna klucza.
        /// </summary>
        public uint Value
        {
            get { return _value; }
            private set { _value = value; }
        }


        private void init()
        {
            this.Value = (uint)0x00;
            this._register = 0x6d95;
            this._multiplier = 0x2468;
            this._increment = 0x7531;
        }

        //pobranie wartosci znaku
        private void getValue(byte x)
        {
            // Worked example: with the starting register 0x6d95 the high byte is 0x6d, so 'A'
            // (0x41) gives e = 0x2c, which is added to Value before the register advances.
            byte e = (byte)(x ^ (this._register >> 8));
            this._register = (ushort)(((e + this._register) * this._multiplier + this._increment));
            Value += e;
        }


        private void getStringValue(string data)
        {
            for (int j = 0; j < data.Length; j += 1)
            {
                // The cast keeps only the low 8 bits of each UTF-16 character.
                byte ch = (byte)data[j];
                getValue(ch);
            }
        }

        private void get2StringValue(string data)
        {
            int idx = 0;
            int length = data.Length;
            if (length % 2 != 0)
            {
                // length is read before padding, so for "ABC" the last pair is 'C' with the added
                // zero: 0x4142 + 0x4300 = 0x8442, which is complemented to 0xFFFF7BBD.
                data += "\0";
            }
            while (idx < length)
            {
                ushort ch0 = (ushort)((data[idx + 0]) << 8 & 0xff00);
                ushort ch1 = (ushort)(data[idx + 1] & 0xff);

                ushort cha = (ushort)(ch0 + ch1);
                Value += cha;
                idx += 2;
            }

            var size = (uint)(Value >> 16);
            while (size != 0)
            {
                // Adds the bits above 16 back into the low half until no carry is left.
                Value = (Value & 0xffff) + (size = (Value >> 16));
            }
            Value = ~Value;
        }

        /// <summary>
        /// Metoda wyliczająca sumę kontrolną klucza ewaluacji.
        /// </summary>
        public void CalculateChecksum(string key)
        {
            init();
            key = LicenseKey.DisposeAssembly(key);
            switch (Type)
            {
                case ChecksumTypes.Raw:
                    getStringValue(key);
                    break;
                case ChecksumTypes.TCP:
                    get2StringValue(key);
                    break;
                default:
                    break;
            }
        }

        
    }
}
