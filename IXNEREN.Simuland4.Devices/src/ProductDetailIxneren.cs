/*
 * Decodes product slot details from three bytes copied at an offset. Byte 1 holds Slot1 in its
 * high nibble and Slot2 in its low nibble, byte 2 holds Slot3 and SlotIo the same way, and byte 0
 * is kept but never read. NewProduct packs four enum values into this layout.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public struct ProductDetailIxneren
    {
        private int[] ValProduct;
        /// <summary>
        /// bb must hold at least ofst + 3 bytes. A default-constructed struct has no array, so its
        /// properties throw.
        /// </summary>
        public ProductDetailIxneren(Byte[] bb, int ofst)
        {
            ValProduct = new int[3];
            for (int i = 0; i < 3; i++)
            {
                ValProduct[i] = bb[ofst + i];
            }
        }
        private ProductBbSlot GetBbSlot(int i)
        {
            return (ProductBbSlot)i;
        }
        private ProductBbSlotIo GetBbSlotIo(int i)
        {
            return (ProductBbSlotIo)i;
        }

        public ProductBbSlot Slot1 { get { return GetBbSlot(ValProduct[1] >> 4); } }
        public ProductBbSlot Slot2 { get { return GetBbSlot(ValProduct[1] & 0xF); } }
        public ProductBbSlot Slot3 { get { return GetBbSlot(ValProduct[2] >> 4); } }
        public ProductBbSlotIo SlotIo { get { return GetBbSlotIo(ValProduct[2] & 0xF); } }

        public static ProductDetailIxneren NewProduct(ProductBbSlot s1, ProductBbSlot s2, ProductBbSlot s3, ProductBbSlotIo s4)
        {
            byte[] Val = new byte[3];
            Val[0] = 0;
            Val[1] = 0;
            Val[2] = 0;
            // Only the low four bits of each enum value survive: an s1 value of 0x12 shifts to
            // 0x120, masks to 0x20 and decodes back as Slot1 value 2.
            Val[1] += (byte)(((byte)s1 << 4) & 0xF0);
            Val[1] += (byte)(((byte)s2) & 0x0F);
            Val[2] += (byte)(((byte)s3 << 4) & 0xF0);
            Val[2] += (byte)(((byte)s4) & 0x0F);

            return new ProductDetailIxneren(Val, 0);
        }

    }
}
