/*
 * Defines indexed mail templates. The base adds a plain LineName and the label and event
 * interfaces. The version fills Index and LineName in its only constructor.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class SmtpTemplatesBaseConfig : IndexConfig, ILabel_SmtpTemplate, IEvent_SmtpTemplate
    {
        [ValueDoNotDisplay]
        public string LineName { get; set; }

    }

    public class SmtpTemplatesConfigV01 : SmtpTemplatesBaseConfig
    {
        /// <summary>
        /// With no parameterless constructor, every instance gets its Index and LineName at
        /// creation.
        /// </summary>
        public SmtpTemplatesConfigV01(int idx, string name)
        {
            Index = idx;
            LineName = name;
        }

        [TextValueControlMaxLength(32)]
        public string Subject
        {
            get { return (string)ReadProperty(() => Subject); }
            set { WriteProperty(() => Subject, value); }
        }

        /// <summary>
        /// Body declares the same 32-character limit as Subject.
        /// </summary>
        [TextValueControlMaxLength(32)]
        public string Body
        {
            get { return (string)ReadProperty(() => Body); }
            set { WriteProperty(() => Body, value); }
        }
    }

}
