/*
 * Pairs an input list with an output list, each an Em_List. Both start null, and each assignment
 * raises its own change notification.
 */
namespace IXNEREN.Projects
{
    public class Em_Row : Em_Base
    {
        private Em_List _Input;
        public Em_List Input
        {
            get { return _Input; }
            set
            {
                _Input = value;
                DoPropertyChanged("Input");
            }
        }
        private Em_List _Output;
        public Em_List Output
        {
            get { return _Output; }
            set
            {
                _Output = value;
                DoPropertyChanged("Output");
            }
        }
    }
}
