/*
 * View model that hands a manually entered IP address to the LAN search model and exposes IsBusy
 * while that call is running.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Projects;
    using IXNEREN.Share;
    using IXNEREN.Translates;
    using System.Net;
    using System.Threading.Tasks;


    public class VM_ManualSearch : VM_Base
    {
        private readonly M_SearchLan _model;

        public VM_ManualSearch(M_SearchLan model)
        {
            _model = model;
        }

        private bool _isBusy;
        public bool IsBusy { get => _isBusy; set { _isBusy = value; DoPropertyChanged("IsBusy"); } }

        /// <summary>
        /// The finally block resets IsBusy even when the model call throws, and the exception still
        /// reaches the caller.
        /// </summary>
        public async Task<bool> AddManualIpAsync(IPAddress ip)
        {
            IsBusy = true;
            try
            {

                return await _model.AddManualIp(ip);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
