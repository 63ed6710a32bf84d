/*
 * Asks the running instance of a named project to make a backup by dropping a command file into
 * that project's commands folder, where InstanceCommandResolver polls for it.
 */
using System;
using System.Linq;
using System.Text;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4
{
    public class InstanceCommand
    {
        private string _projectName=string.Empty;
        private Cfg_ProjectSmall _ProjectSmall;

        public InstanceCommand(string projectName)
        {
            _projectName = projectName;
        }

        /// <summary>
        /// Looks the project up by exact, case-sensitive name on first use and caches it; a miss is
        /// not cached, so the lookup runs again on the next access.
        /// </summary>
        private Cfg_ProjectSmall ProjectSmall
        {
            get
            {
                if (_ProjectSmall == null)
                    _ProjectSmall = App_Global.Projects._MyList.FirstOrDefault(x =>
                        string.Equals(x.ProjectName,_projectName));

                return _ProjectSmall;
            }
        }

        public bool CmdDoBackup()
        {
            if (ProjectSmall == null) return false;

            string commandDir = "";
            // CreateDirectory succeeds when the folder already exists, so repeated calls share one
            // folder.
            try
            {
                commandDir = string.Format("{0}/commands", ProjectSmall.ProjectDirFull);
                System.IO.Directory.CreateDirectory(commandDir);
            }
            catch (Exception x)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                    x.ToString();
                }

                return false;
            }

            // A random file name lets several pending commands coexist without overwriting each
            // other; the resolver reads the line back as DoBackup_all because ReadLine drops the
            // CRLF.
            string path = string.Format("{0}/{1}", commandDir, System.IO.Path.GetRandomFileName());
            try
            {
                using (System.IO.FileStream fs = System.IO.File.Create(path))
                {
                    Byte[] title = new System.Text.UTF8Encoding(true).GetBytes("DoBackup_all\r\n");
                    fs.Write(title, 0, title.Length);
                }
            }
            catch (Exception x)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                    x.ToString();
                }

                return false;
            }

            return true;
        }
    }
}
