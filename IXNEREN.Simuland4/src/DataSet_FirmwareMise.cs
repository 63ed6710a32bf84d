using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace IXNEREN.Simuland4
{
    public class DataSet_FirmwareMise : DataSet
    {
        public class ProgramLine
        {
            public string Data { get; set; }
            public int LineNum { get; set; }
        }

        List<ProgramLine> _programLines;

        public DataSet_FirmwareMise()
        {
        }

        public bool ReadFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                    using (var sr = new StreamReader(fileName))
                    {
                        string line;
                        int lineNum = 0;
                        _programLines = new List<ProgramLine>();
                        while ((line = sr.ReadLine()) != null)
                            if (!line.StartsWith("S0"))
                                _programLines.Add(new ProgramLine { LineNum = lineNum++, Data = line });
                        sr.Close();
                        return true;
                    }
            }
            catch
            {
            }
            return false;
        }

        public IEnumerable<ProgramLine> ProgramLines
        { get { return _programLines; } }
    }
}
