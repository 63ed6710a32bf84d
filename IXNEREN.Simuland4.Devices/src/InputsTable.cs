/*
 * Narrows the generic Add to InputsEntry; any other item type throws InvalidCastException at the
 * cast.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class InputsTable : TableBaseNewItem<InputsEntry>
    {
        public InputsTable()
        {

        }

        public override void Add<TItem>(TItem item)
        {
            Add((InputsEntry)(object)item);
        }
    }
}
