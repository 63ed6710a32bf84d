/*
 * Form view model that holds a bindable list of network interface items; the list instance never
 * changes after construction.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using System.Collections.ObjectModel;


    public class VM_NetInterfaces : VM_BaseForm
    {


        public ObservableCollection<VM_NetInterfaces_Item> MyList { get { return _MyList; } }
        private ObservableCollection<VM_NetInterfaces_Item> _MyList = new ObservableCollection<VM_NetInterfaces_Item>();

    }
}
