/*
 * Describes one backup file. The timestamp comes from the name of the folder that holds the file,
 * and a firmware version is read from the XML inside it. Instances sort by that timestamp and
 * display as the date, plus the firmware version when one was found.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace IXNEREN.Share
{
    public class BackupItemInfo : IComparable<BackupItemInfo>
    {
        string _backupFile = string.Empty;
        DateTime _dateTime = DateTime.MinValue;
        int _fwVersion = -1;

        public BackupItemInfo(string path)
        {
            if (!File.Exists(path))
                throw new ArgumentException(string.Format("Backup file '{0}'doesn't exist.", path));

            // The parent folder's name must match yyyy-MM-dd_HH-mm exactly, under the invariant
            // culture; the file name itself is not parsed. Failing this or the existence check is
            // the only way the constructor throws.
            if (!DateTime.TryParseExact(Path.GetFileName(Path.GetDirectoryName(path)), "yyyy-MM-dd_HH-mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out _dateTime))
                throw new ArgumentException(string.Format("Invalid filename '{0}'.", path));

            _backupFile = path;

            // Everything in this block, including the ArgumentException for a missing config node,
            // is swallowed by the empty catch, so a bad XML body just leaves FirmwareVersion at
            // -1.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);

                /* get version */

                var cfgNode = doc.DocumentElement.SelectSingleNode("descendant::SMLCache[starts-with(Name, 'BasicIxnerenConfig')]/Items");
                if (cfgNode == null)
                    throw new ArgumentException(string.Format("Backup file '{0}' is corruped.", path));

                XmlNode nodeOld;
                // Revision takes precedence over Version. For Revision only the part before the
                // first dot is kept, so "12.3" gives 12; Version must be a plain integer.
                if ((nodeOld = cfgNode.SelectSingleNode("descendant::SMLItem[Name='Revision']/Value")) is not null)
                {
                    string sFwVersion = nodeOld.InnerText;
                    _fwVersion = Int32.Parse(sFwVersion.Split('.')[0]);
                }
                else if ((nodeOld = cfgNode.SelectSingleNode("descendant::SMLItem[Name='Version']/Value")) is not null)
                {
                    string sFwVersion = nodeOld.InnerText;
                    _fwVersion = Int32.Parse(sFwVersion);
                }
            }
            catch (Exception) { }
        }

        public DateTime DateTime { get => _dateTime; }
        public string BackupFile { get => _backupFile; }
        public int FirmwareVersion { get => _fwVersion; }

        public override string ToString()
        {
            // The date pattern's slashes are the current culture's date separator, so the text
            // varies with the thread culture.
            return _fwVersion == -1 ? _dateTime.ToString("dd/MM/yyyy HH:mm") :
                string.Format("{0} (fw.{1})", DateTime.ToString("dd/MM/yyyy HH:mm"), _fwVersion);
        }

        /// <summary>
        /// Orders by timestamp only; other must not be null.
        /// </summary>
        public int CompareTo(BackupItemInfo other)
        {
            return this.DateTime.CompareTo(other.DateTime);
        }

    }
}
