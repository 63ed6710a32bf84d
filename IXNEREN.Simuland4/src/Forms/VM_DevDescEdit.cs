/*
 * Holds the description text edited in a form and raises a change notification through the base
 * form whenever the text is set.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Projects;
    using System.ComponentModel;

    public class VM_DevDescEdit : VM_BaseForm
    {
        private string _Description;



        public string Description
        {
            get => _Description;
            set
            {
                _Description = value;
                DoPropertyChanged("Description");
            }
        }
    }
}
