using System;

namespace SensorSPTools.Common
{
    /// <summary>
    /// The PC1 cipher with a 128-bit key, in its decrypting direction: the format the product list
    /// is stored in. Each byte is XORed with a keystream byte drawn from the key, and the key is
    /// then mixed with the plain byte, so the whole text is decrypted in one pass from the start.
    /// </summary>
    public class PC1_128
    {
        private readonly byte[] key = new byte[16];
        private readonly ushort[] x1a0 = new ushort[8];
        private ushort x1a2;
        private ushort si;
        private int i;

        public void DecryptInit(byte[] key)
        {
            Array.Copy(key, this.key, 16);
            x1a2 = 0;
            si = 0;
            i = 0;
        }

        public byte[] DecryptBlock(byte[] data)
        {
            byte[] plain = new byte[data.Length];
            for (int n = 0; n < data.Length; n++)
            {
                ushort inter = Assemble();
                byte c = (byte)(data[n] ^ (inter >> 8) ^ (inter & 0xFF));
                for (int k = 0; k < key.Length; k++)
                {
                    key[k] ^= c;
                }
                plain[n] = c;
            }
            return plain;
        }

        private ushort Assemble()
        {
            x1a0[0] = (ushort)(key[0] << 8 | key[1]);
            ushort inter = Code();
            for (int k = 1; k < 8; k++)
            {
                x1a0[k] = (ushort)(x1a0[k - 1] ^ (key[2 * k] << 8 | key[2 * k + 1]));
                inter ^= Code();
            }
            i = 0;
            return inter;
        }

        private ushort Code()
        {
            const ushort bx = 0x4e35;
            ushort dx = (ushort)(x1a2 + i);
            ushort ax = x1a0[i];
            ushort cx = 0x015a;
            ushort tmp;

            tmp = ax; ax = si; si = tmp;
            tmp = ax; ax = dx; dx = tmp;
            if (ax != 0)
            {
                ax = (ushort)(ax * bx);
            }
            tmp = ax; ax = cx; cx = tmp;
            if (ax != 0)
            {
                ax = (ushort)(ax * si);
                cx = (ushort)(ax + cx);
            }
            tmp = ax; ax = si; si = tmp;
            ax = (ushort)(ax * bx);
            dx = (ushort)(cx + dx);
            ax++;

            x1a2 = dx;
            x1a0[i] = ax;
            i++;
            return (ushort)(ax ^ dx);
        }
    }
}
