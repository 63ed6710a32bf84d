using System;
using System.Xml.Serialization;
using DeviceGenerator.DeviceGenerator.Enums;

namespace IXNEREN.Share
{
    /// <summary>
    /// Root of the firmware file XML. Element and attribute names are the file format, so renaming
    /// them breaks reading of existing files.
    /// </summary>
    [XmlRoot("File", Namespace = "")]
    public class FwFile
    {
        //
        // A version number of FirmwareFile.xml
        //
        [XmlAttribute("fileVersion")]
        public int FwFileVersion { get; set; }

        //
        // A header of the file. This must NOT be restricted.
        //
        [XmlElement("Header")]
        public FwHeader FwHeader { get; set; }

        //
        // A payload of the file. This part can be restricted.
        //
        [XmlElement("ImageData")]
        public FwImageData FwImageData { get; set; }
    }

    public class FwHeader
    {
        //
        // A version number of header structure.
        //
        [XmlAttribute("headerVersion")]
        public int FwHeaderVersion { get; set; }

        //
        // A date of file creating.
        //
        [XmlElement("CreationDate")]
        public DateTime CreationDate { get; set; }

        //
        // A description of the firmware/application stored in the file.
        //
        [XmlElement("Firmware")]
        public FwData FwData { get; set; }

        //
        // An Array of devices to which binary data of the file is adapted.
        //
        [XmlElement("Device")]
        public FwDevice[] FwDevices { get; set; }
    }

    /// <summary>
    /// Either FullVersion or the separate nullable numbers describe the version. Null numbers are
    /// left out of the XML, so readers must check for absence and not assume zero.
    /// </summary>
    public class FwData
    {
        //
        // A full version (like 1.5 or 2.42.23 or 3.45.67RC1 or 4.5.6.78) of firmware/application. Use this if it's present, otherwise use separated numbers.
        //
        [XmlElement("FullVersion")]
        public string FullVersion { get; set; }

        //
        // A major version number 'v.x.x' of application/firmware or none ('x.x.x')
        //
        [XmlElement("MajorVersion")]
        public int? MajorVersion { get; set; }

        //
        // A minor version number 'x.v.x' of application/firmware or none ('x.x.x')
        //
        [XmlElement("MinorVersion")]
        public int? MinorVersion { get; set; }

        //
        // A build version number 'x.x.v' of application/firmware or none ('x.x.x')
        //
        [XmlElement("BuildVersion")]
        public int? BuildVersion { get; set; }

        //
        // Candidate means this firwmware/application has to be verified
        //
        [XmlElement("IsRC")]
        public bool? IsRCVersion { get; set; }

        //
        // A target firmware/application processor/controller for which this file was build.
        //
        [XmlElement("TargetCPU")]
        public TargetCPU TargetCPU { get; set; }

        //
        // A type of this firmware (Main, PoE, FPGA, ARM controller).
        // !!! Modification of this type is not granted (it's used as an identification of particular application). New application types can be added.
        //
        [XmlElement("FwType")]
        public FwType FwType { get; set; }

        //
        // A type of this firmware/application (Main, PoE, FPGA, MISE controller).
        // !!! Modification of this type is not granted (it's used as an identification of particular application). New application types can be added.
        //
        [XmlElement("AppType")]
        public AppType AppType { get; set; }

        //
        // Another general type for various content that is stored in /ImageData/PVBinaryContainer/BinaryData
        //
        [XmlElement("ContentType")]
        public int ContentType { get; set; }
    }

    /// <summary>
    /// ProductID is serialized as base64 text by XmlSerializer. ProductMiosID is null for devices
    /// that are not Mios devices.
    /// </summary>
    public class FwDevice
    {
        //
        // A name of the device - chassis, module, converter, sfp, ...
        //
        [XmlElement("ProductName")]
        public string ProductName { get; set; }

        //
        // A binary image of the ID
        //
        [XmlElement("ProductID")]
        public byte[] ProductID { get; set; }

        //
        // Valid only for Mios device
        //
        [XmlElement("ProductMiosID")]
        public int? ProductMiosID { get; set; }
    }

    /// <summary>
    /// Each section is optional. A null property is simply left out of the XML, and readers must
    /// handle that.
    /// </summary>
    public class FwImageData
    {
        //
        // An Array of binary data of the programs like firmwares or applications. Other forms of programs can exist, too.
        //
        [XmlElement("Programs")]
        public FwPrograms FwPrograms { get; set; }

        //
        // A Binary container - a data that doesn't fit another formats.
        // 
        [XmlElement("BinaryContainer")]
        public FwBinaryContainer FwBinaryContainer { get; set; }

        //
        // Configurational data of Flash mostly (in the future can be something else, but flash)
        //
        [XmlElement("Configs")]
        public FwDeviceConfigs FwDeviceConfigs { get; set; }
    }

    public class FwPrograms
    {
        //
        // An Array of binary data of the programs like firmwares (FW) or applications (APP) for arm
        //
        [XmlElement("ProgramMain")]
        public FwProgramMain[] FwProgramsMain { get; set; }

        //
        // An Array of binary data of the programs like firmwares (FW) or applications (APP) for fpga
        //
        [XmlElement("ProgramFpga")]
        public FwProgramFpga[] FwProgramsFpga { get; set; }

        //
        // An Array of binary data of the programs like firmwares (FW) or applications (APP) for mise
        //
        [XmlElement("ProgramMise")]
        public FwProgramMise[] FwProgramsMise { get; set; }
    }

    /// <summary>
    /// BinaryContainerData is opaque to this schema. Its layout is versioned by the
    /// binaryDataVersion attribute only.
    /// </summary>
    public class FwBinaryContainer
    {
        // ----- 'BinaryContainer' section -----
        //
        // A binary container version. The Binary Container is NOT the formal part of the DP file, because it has own format representation. 
        // 
        [XmlAttribute("binaryDataVersion")]
        public int BinaryContainerDataVersion { get; set; }

        //
        // An embedded binary container with another data.
        //
        [XmlElement("BinaryContainerData")]
        public byte[] BinaryContainerData { get; set; }
    }

    /// <summary>
    /// Only the nullability stated per member below is a rule of the format; the serializer itself
    /// does not enforce it.
    /// </summary>
    public class FwDeviceConfigs
    {
        //
        // A configuration for ARM processor, can NOT be empty
        //
        [XmlElement("ConfigCpu")]
        public FwDeviceCfgCpu FwDeviceCfgCpu { get; set; }

        //
        // A configuration for FPGA chip. Not used by every device. Can be empty
        //
        [XmlElement("ConfigFpga")]
        public FwDeviceCfgFpga FwDeviceCfgFpga { get; set; }

        //
        // A configuration for Flash memory, can NOT be empty
        //
        [XmlElement("ConfigFlash")]
        public FwDeviceCfgFlash FwDeviceCfgFlash { get; set; }

        //
        // A configuration for MISE system, can NOT be empty
        //
        [XmlElement("ConfigMise")]
        public FwDeviceCfgMise FwDeviceCfgMise { get; set; }
    }

    // ***** Program section ***
    public class FwProgramMain
    {
        // ----- 'FW' section for ARM firmware -----
        //
        // A placement of the firmware/application
        //
        [XmlElement("Page")]
        public int Page { get; set; }

        //
        // A binary data of the firmware or application
        //
        [XmlElement("Data")]
        public byte[] Data { get; set; }
    }

    //
    // Is NOT valid for MISE or Mios yet!!!
    //
    public class FwProgramFpga
    {
        // ----- 'FW_EX' section for FPGA (Repeating)  -----
        //
        // A placement of firmware for FPGA. NOT valid for MISE or Mios.
        //
        [XmlElement("Page")]
        public int Page { get; set; }

        //
        // A binary data of the FPGA firmware
        //
        [XmlElement("Data")]
        public byte[] Data { get; set; }
    }

    //
    // Is NOT valid for MISE or Mios yet!!!
    //
    public class FwProgramMise
    {
        // ----- 'FW_EX' section for standalone MISE (Repeating)  -----
        //
        // A placement of the firmware/application.
        //
        [XmlElement("Page")]
        public int Page { get; set; }

        //
        // A data of the firmware or application for MISE
        //
        [XmlElement("Data")]	
        public string Data { get; set; }
    }

    // ***** Configuration section ***
    public class FwDeviceCfgCpu
    {
        // ----- 'ConfigCpu' section for ARM processor -----
        //
        // CpuSize = 10;   // MB
        //
        [XmlElement("CpuSize")]
        public int? CpuSize { get; set; }
    }
    
    /// <summary>
    /// Every bus parameter is nullable, so a missing element means the value is not set rather than
    /// zero.
    /// </summary>
    public class FwDeviceCfgFlash
    {
        // ----- 'ConfigFlash' section for Flash memory -----
        //
        // A configuration/dimension of the /Flash memory chip.
        //
        [XmlElement("BusMode")]
        public int? BusMode { get; set; }

        /// <summary>
        /// Bus parameters for reaching the flash chip; they are stored as given without any
        /// checking here.
        /// </summary>
        [XmlElement("BusDevAddr")]
        public int? BusDevAddr { get; set; }

        [XmlElement("BusAddrSize")]
        public int? BusAddrSize { get; set; }

        [XmlElement("BusAddr")]
        public int? BusAddr { get; set; }

        [XmlElement("BusDataSize")]
        public int? BusDataSize { get; set; }

        /// <summary>
        /// BusData is written as base64 text.
        /// </summary>
        [XmlElement("BusData")]
        public byte[] BusData { get; set; }
    }

    public class FwDeviceCfgFpga
    {
        //
        // A size of the FPGA memory. Is NOT valid for MISE and Mios yet!!!
        //
        [XmlElement("FpgaSize")]
        public int? FpgaSize { get; set; }

        //
        // A mode of the FPGA memory, PUT or LOAD. Is NOT valid for MISE and Mios yet!!!
        //
        [XmlElement("FpgaMode")]
        public int? FpgaMode { get; set; }
    }


    /// <summary>
    /// Nullable numbers are omitted from the XML when unset. Time is not nullable, so it is always
    /// written, even as DateTime.MinValue.
    /// </summary>
    public class FwDeviceCfgMise
    {
        // ----- 'ConfigMise' section for Mise -----
        //
        // A basic information about firmwares/applications. Can NOT be empty. For MISE.
        //		
        [XmlElement("ProductNumber")]
        public int? ProductNumber { get; set; }

        /// <summary>
        /// MISE identification numbers, kept beside ProductNumber and nullable in the same way.
        /// </summary>
        [XmlElement("SoftwareNumber")]
        public int? SoftwareNumber { get; set; }

        [XmlElement("ParamNumber")]
        public int? ParamNumber { get; set; }

        [XmlElement("Build")]
        public int? Build { get; set; }

        /// <summary>
        /// FileName and BasedOnFile are plain strings; a null value is left out of the XML.
        /// </summary>
        [XmlElement("FileName")]
        public string FileName { get; set; }

        [XmlElement("BasedOnFile")]
        public string BasedOnFile { get; set; }

        [XmlElement("Time")]
        public DateTime Time { get; set; }
    }
}
