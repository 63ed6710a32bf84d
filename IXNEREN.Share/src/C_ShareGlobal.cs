using System.Globalization;
using System.Threading;

namespace IXNEREN.Share
{
    /// <summary>
    /// CurrentCultureInfo must be set before either SetThreadLanguage overload is called.
    /// </summary>
    public static class C_ShareGlobal
    {
        public static CultureInfo CurrentCultureInfo;
        static int id = 0;

        //Set all threads in same culture as main thread
        public static void SetThreadLanguage()
        {
            Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            Thread.CurrentThread.CurrentCulture = CurrentCultureInfo;
        }

        //Set all threads in same culture as given thread
        public static void SetThreadLanguage(Thread thread)
        {
            thread.CurrentUICulture = CurrentCultureInfo;
            thread.CurrentCulture = CurrentCultureInfo;
        }
        public static int GenId()
        {
            id++;
            return id;
        }
        /// <summary>
        /// Can only raise the counter, e.g. StartId = 50 makes the next GenId return 51. Lower
        /// values are ignored.
        /// </summary>
        public static int StartId { set { if(value > id) id = value; } }
    }
}
