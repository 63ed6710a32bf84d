/*
 * Assembly-level attribute, allowed more than once, that stores an assembly's full name, relative
 * path and hash string.
 */
using System;

namespace IXNEREN.Simuland4
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class AssemblyHashAttribute : Attribute
    {
        public string Hash { get; set; }

        public string AssemblyFullName { get; set; }

        public string AssemblyRelPath { get; set; }


        /// <summary>
        /// Stores the three values exactly as given, without any check.
        /// </summary>
        public AssemblyHashAttribute(string assemblyFullName, string assemblyRelPath, string hash)
        {
            AssemblyFullName = assemblyFullName;
            AssemblyRelPath = assemblyRelPath;
            Hash = hash;
        }
    }
}
