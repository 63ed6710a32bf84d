/*
 * An empty exception type that adds nothing to Exception and is caught by its type alone.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class IncompatibleConfigException : Exception
    {
    }
}
