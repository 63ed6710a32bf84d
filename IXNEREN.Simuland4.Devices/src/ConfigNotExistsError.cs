/*
 * An error naming a missing configuration, whose ConfigName BaseError.Description puts into its
 * text.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class ConfigNotExistsError :BaseError
    {
        public String ConfigName { get; set; }
    }
}
