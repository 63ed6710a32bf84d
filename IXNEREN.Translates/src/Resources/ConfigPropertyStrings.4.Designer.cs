namespace IXNEREN.Translates.Resources {
    using System;
    
    internal partial class ConfigPropertyStrings {
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Configação da porta usada para comunicação entre IOs.
        /// </summary>
        internal static string MiosEventTableConfig_IdDev {
            get {
                return ResourceManager.GetString("MiosEventTableConfig_IdDev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registro usado para comunicação entre IOs. ( 1 ~ 16383 ).
        /// </summary>
        internal static string MiosEventTableConfig_Reg {
            get {
                return ResourceManager.GetString("MiosEventTableConfig_Reg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolhe a opção adequada para a configuração do autostart.
        /// </summary>
        internal static string MiosGeneralBaseConfig_AutostartEnabled {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_AutostartEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Lista de iDevices que a configuração será aplicada, podendo ser selecionado mais de um..
        /// </summary>
        internal static string MiosGeneralBaseConfig_DeviceList {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_DeviceList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolhe a opção adequada para a habilitação da funcionalidade de IOs.
        /// </summary>
        internal static string MiosGeneralBaseConfig_Enabled {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolhe a opção adequada para a habilitação do BUS 1.
        /// </summary>
        internal static string MiosGeneralBaseConfig_EnabledBUS1 {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_EnabledBUS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolhe a opção adequada para a habilitação do BUS 2.
        /// </summary>
        internal static string MiosGeneralBaseConfig_EnabledBUS2 {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_EnabledBUS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Comando de gravação de todas as configuraçoes de IOs.
        /// </summary>
        internal static string MiosGeneralBaseConfig_EventWrite {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_EventWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Comando para se iniciar o scan de IOs..
        /// </summary>
        internal static string MiosGeneralBaseConfig_Scan {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_Scan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolhe para iniciar as funcoes do Mios com a configuração correspondente e, após, todas as configurações serão desalocuads e o Mios pode ser iniciado novamente..
        /// </summary>
        internal static string MiosGeneralBaseConfig_Start {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SComando para parar as funções do Mios,para voltar a habilitar e iniciar o mios deve ser executado o comando start, que irá gravar as configurações.
        /// </summary>
        internal static string MiosGeneralBaseConfig_Stop {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Permite habilitar/desabilitar o envio de logs do interrupções do sistema de Ios (comunicação sw-hw).
        /// </summary>
        internal static string MiosGeneralBaseConfig_SyslogEnabled {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig_SyslogEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Source port for packets destinated to CPU.
        /// </summary>
        internal static string MirroringBaseConfig_CpuEgress {
            get {
                return ResourceManager.GetString("MirroringBaseConfig_CpuEgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Source port for packets originated by CPU.
        /// </summary>
        internal static string MirroringBaseConfig_CpuIngress {
            get {
                return ResourceManager.GetString("MirroringBaseConfig_CpuIngress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Destination port for egress frames.
        /// </summary>
        internal static string MirroringBaseConfig_EgressPort {
            get {
                return ResourceManager.GetString("MirroringBaseConfig_EgressPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Destination port for ingress frames.
        /// </summary>
        internal static string MirroringBaseConfig_IngressPort {
            get {
                return ResourceManager.GetString("MirroringBaseConfig_IngressPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Destination port for egress frames.
        /// </summary>
        internal static string MirroringV01Config_EgressPort {
            get {
                return ResourceManager.GetString("MirroringV01Config_EgressPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Destination port for ingress frames.
        /// </summary>
        internal static string MirroringV01Config_IngressPort {
            get {
                return ResourceManager.GetString("MirroringV01Config_IngressPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Enabled modbus device.
        /// </summary>
        internal static string ModbusBaseConfig_Enable {
            get {
                return ResourceManager.GetString("ModbusBaseConfig_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mode of operation of the modbus device.
        /// </summary>
        internal static string ModbusBaseConfig_Mode {
            get {
                return ResourceManager.GetString("ModbusBaseConfig_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Control port board device.
        /// </summary>
        internal static string ModbusBaseConfig_Port {
            get {
                return ResourceManager.GetString("ModbusBaseConfig_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Serial bus used to connect the slave device..
        /// </summary>
        internal static string ModbusBaseTableConfig_Bus {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_Bus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Data bits for serial communication..
        /// </summary>
        internal static string ModbusBaseTableConfig_DataBits {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_DataBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Modbus function code used to access modbus slave data..
        /// </summary>
        internal static string ModbusBaseTableConfig_Function {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Select between use bus config from bus_table or use rtu_slave parameters..
        /// </summary>
        internal static string ModbusBaseTableConfig_IsUsedDefaultBusConfig {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_IsUsedDefaultBusConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Modbus slave index. An operating over index 0 must be associated with the default port configuration.
        /// </summary>
        internal static string ModbusBaseTableConfig_ModbusSlaveIndex {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_ModbusSlaveIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the device name to be used..
        /// </summary>
        internal static string ModbusBaseTableConfig_Name {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Parity for serial communication.
        /// </summary>
        internal static string ModbusBaseTableConfig_Parity {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Reading interval between registers in ms..
        /// </summary>
        internal static string ModbusBaseTableConfig_ReadingInterval {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_ReadingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Register number of the operating modbus slave..
        /// </summary>
        internal static string ModbusBaseTableConfig_RegisterNumber {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_RegisterNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Id of the modbus slave..
        /// </summary>
        internal static string ModbusBaseTableConfig_SlaveID {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_SlaveID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a The speed refers to the number of symbols in a series per second..
        /// </summary>
        internal static string ModbusBaseTableConfig_Speed {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Stop bit is sent at the end of every full packet..
        /// </summary>
        internal static string ModbusBaseTableConfig_StopBits {
            get {
                return ResourceManager.GetString("ModbusBaseTableConfig_StopBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Register address of the first register integer..
        /// </summary>
        internal static string ModbusRegisterTableConfig_Address {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Number of sequential registers to concatenate to build the integer..
        /// </summary>
        internal static string ModbusRegisterTableConfig_Count {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Enables the write of the register integer to the requested word order. ( 0 ~ 3)
        ///1- Most significant directly written to register
        ///........0- Less significant directly written to register.
        /// </summary>
        internal static string ModbusRegisterTableConfig_ReverseWordOrder {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig_ReverseWordOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the diferent register types to be used. (Hold or Input).
        /// </summary>
        internal static string ModbusRegisterTableConfig_Type {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Select between default bus parameters and using rtu_slave parameters..
        /// </summary>
        internal static string ModbusRtuSlaveTableConfig_SlaveEnable {
            get {
                return ResourceManager.GetString("ModbusRtuSlaveTableConfig_SlaveEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Id.
        /// </summary>
        internal static string ModbusRtuSlaveTableConfig_SlaveId {
            get {
                return ResourceManager.GetString("ModbusRtuSlaveTableConfig_SlaveId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Bus used to connect the slave device..
        /// </summary>
        internal static string ModbusSlaveTableConfig_BusIdx {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_BusIdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Id used as an index to the slave table..
        /// </summary>
        internal static string ModbusSlaveTableConfig_Id {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a IP address of the modbus slave device..
        /// </summary>
        internal static string ModbusSlaveTableConfig_IpAddress {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_IpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a IP Port of the modbus slave device..
        /// </summary>
        internal static string ModbusSlaveTableConfig_Port {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Unit ID used by serial devices behind a modbus TCP gateway..
        /// </summary>
        internal static string ModbusSlaveTableConfig_UnitId {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_UnitId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Register enabled.
        /// </summary>
        internal static string ModbusSlotTableConfig_Enabled {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index of the register table which defines base modbus addresss.
        /// </summary>
        internal static string ModbusSlotTableConfig_RegisterIdx {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig_RegisterIdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index of the register table.
        /// </summary>
        internal static string ModbusSlotTableConfig_RegisterIdx_bkp {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig_RegisterIdx_bkp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index of the slave table.
        /// </summary>
        internal static string ModbusSlotTableConfig_SlaveIdx {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig_SlaveIdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Modbus operation mode configuration.
        /// </summary>
        internal static string ModbusTableBaseConfig_Mode {
            get {
                return ResourceManager.GetString("ModbusTableBaseConfig_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Critical Event OAM Remote Failure PDU Enable , O padão é [1] ATIVADO.
        /// </summary>
        internal static string OamEfmTrapTableConfig_CriticalEvent {
            get {
                return ResourceManager.GetString("OamEfmTrapTableConfig_CriticalEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Dying Gasp OAM Remote Failure PDU Enable , O padão é [0] Desativado.
        /// </summary>
        internal static string OamEfmTrapTableConfig_DyingGasp {
            get {
                return ResourceManager.GetString("OamEfmTrapTableConfig_DyingGasp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Link Fault OAM Loss of link fault PDU Enable , O padão é [0] DESATIVADO.
        /// </summary>
        internal static string OamEfmTrapTableConfig_LinkFault {
            get {
                return ResourceManager.GetString("OamEfmTrapTableConfig_LinkFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Estado do link OAM Loss of link fault PDU Enable , O padão é [0] Desativado.
        /// </summary>
        internal static string OamEfmTrapTableConfig_LinkState {
            get {
                return ResourceManager.GetString("OamEfmTrapTableConfig_LinkState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Label.
        /// </summary>
        internal static string OutputDigBaseConfig_Label {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Activation level a negative logic..
        /// </summary>
        internal static string OutputDigBaseConfig_Negation {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sets the output mask..
        /// </summary>
        internal static string OutputDigBaseConfig_Override {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig_Override", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a .
        /// </summary>
        internal static string OutputDigBaseConfig_PulseDuration {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig_PulseDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sets the output when the output mask is configured as nonvolatile mode..
        /// </summary>
        internal static string OutputDigBaseConfig_ValueOverride {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig_ValueOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Input number.
        /// </summary>
        internal static string OutputPinEva2Config_FromIp {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_FromIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the input to be tracked.
        /// </summary>
        internal static string OutputPinEva2Config_FromPin {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_FromPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index to identify the output set..
        /// </summary>
        internal static string OutputPinEva2Config_Index {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Activation level is fixed..
        /// </summary>
        internal static string OutputPinEva2Config_Negation {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Output device, must be the input device..
        /// </summary>
        internal static string OutputPinEva2Config_PinDevice {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Output pin to be tracked.
        /// </summary>
        internal static string OutputPinEva2Config_PinName {
            get {
                return ResourceManager.GetString("OutputPinEva2Config_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Input number.
        /// </summary>
        internal static string OutputPinEvaConfig_FromInput {
            get {
                return ResourceManager.GetString("OutputPinEvaConfig_FromInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index to identify the output set..
        /// </summary>
        internal static string OutputPinEvaConfig_Index {
            get {
                return ResourceManager.GetString("OutputPinEvaConfig_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Activation level is fixed..
        /// </summary>
        internal static string OutputPinEvaConfig_Negation {
            get {
                return ResourceManager.GetString("OutputPinEvaConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Output device, must be the input device..
        /// </summary>
        internal static string OutputPinEvaConfig_PinDevice {
            get {
                return ResourceManager.GetString("OutputPinEvaConfig_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Output pin to be tracked.
        /// </summary>
        internal static string OutputPinEvaConfig_PinName {
            get {
                return ResourceManager.GetString("OutputPinEvaConfig_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Description of the output Ring IO..
        /// </summary>
        internal static string OutputPinRingIoConfig_Description {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Index of the Ring IO..
        /// </summary>
        internal static string OutputPinRingIoConfig_Index {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the between map each output Ring IO to one input Ring IO or send a signal from output to the input..
        /// </summary>
        internal static string OutputPinRingIoConfig_Key {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selects if the activation level is negative logic..
        /// </summary>
        internal static string OutputPinRingIoConfig_Negation {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose between handles the output level using the logic indicated by the negation field or uses the value as indicated by the value_override field, ignoring the value of the configuration registers..
        /// </summary>
        internal static string OutputPinRingIoConfig_Override {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_Override", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the device to be used to send output signals via Ring IO..
        /// </summary>
        internal static string OutputPinRingIoConfig_PinDevice {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Choose the output to be used to send output signals via Ring IO..
        /// </summary>
        internal static string OutputPinRingIoConfig_PinName {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sets the maximum amount of time that an active level is maintained; after this time, the output is deactivate..
        /// </summary>
        internal static string OutputPinRingIoConfig_PulseDuration {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_PulseDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Value that will override the value defined by the configuration registers..
        /// </summary>
        internal static string OutputPinRingIoConfig_ValueOverride {
            get {
                return ResourceManager.GetString("OutputPinRingIoConfig_ValueOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a negative logic.
        /// </summary>
        internal static string OutputRemapEvaConfig_Negation {
            get {
                return ResourceManager.GetString("OutputRemapEvaConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Timeout input (in seconds) by which the monitored pad considers that there is a failure. One clean input value resets the monitor .Enter zero if you donÆt need timeout..
        /// </summary>
        internal static string OutputRemapEvaConfig_ReceiveTimeout {
            get {
                return ResourceManager.GetString("OutputRemapEvaConfig_ReceiveTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ip address to be checked against a possible failure in communication. When the [IpWatchdog] stops answering to ICMP message , the communication between the IPs is considered lost and the port . Must handle the remapInput configuration..
        /// </summary>
        internal static string OutputRemapSwitchConfig_IpWatchdog {
            get {
                return ResourceManager.GetString("OutputRemapSwitchConfig_IpWatchdog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  determines the state of the switch mirroring enable flags  when [IpWatchdog] stops answering to [ICMP echo message] request. Must be handle the [remapInput] configuration.
        /// </summary>
        internal static string OutputRemapSwitchConfig_PortActive {
            get {
                return ResourceManager.GetString("OutputRemapSwitchConfig_PortActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Represents the maximum power limit for PoE (Power over Ethernet) communication..
        /// </summary>
        internal static string PoePowerBaseConfig_PoeTotalPowerLimit {
            get {
                return ResourceManager.GetString("PoePowerBaseConfig_PoeTotalPowerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Represents the current power consumption..
        /// </summary>
        internal static string PoePowerBaseStatus_CurrentPowerConsumption {
            get {
                return ResourceManager.GetString("PoePowerBaseStatus_CurrentPowerConsumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Name of the interface for this port. It will be truncated the string to 18 digits.
        /// </summary>
        internal static string PortAliasBaseConfig_IfAlias {
            get {
                return ResourceManager.GetString("PortAliasBaseConfig_IfAlias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a True precludes the auto learning addition of entries to the ATU by dynamic layer 2 entry updates..
        /// </summary>
        internal static string PortAtu10SConfig_LearningDisabled {
            get {
                return ResourceManager.GetString("PortAtu10SConfig_LearningDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicates the format of the altered packet..
        /// </summary>
        internal static string PortAtuBaseConfig_EgressMode {
            get {
                return ResourceManager.GetString("PortAtuBaseConfig_EgressMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a True precludes the auto learning addition of entries to the ATU by dynamic layer 2 entry updates..
        /// </summary>
        internal static string PortAtuBaseConfig_LearnDisable {
            get {
                return ResourceManager.GetString("PortAtuBaseConfig_LearnDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a True uses the packet’s 48 bit Destination Address (DA) and then the VID/FID field to map the packet to an entry for port association. 
        ///If no match is found, then the address database is searched for a non-Management entry with MAC DA that matches port 0.3 
        ///.If no match is found, the packet is flooded to all ports in the port’s VID Membership..
        /// </summary>
        internal static string PortAtuBaseConfig_MapUsingDa {
            get {
                return ResourceManager.GetString("PortAtuBaseConfig_MapUsingDa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a .
        /// </summary>
        internal static string PortAtuBaseConfig_PortAssociation {
            get {
                return ResourceManager.GetString("PortAtuBaseConfig_PortAssociation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Port State [0] - Disabled => [TRAP_CODE= 100] | [1] - Link Up => [TRAP_CODE= 101] | [2] - Link Down => [TRAP_CODE= 102] 
        ///
        ///Os parâmetros são configuráveis por porta..
        /// </summary>
        internal static string PortAuthTrapTableConfig_State {
            get {
                return ResourceManager.GetString("PortAuthTrapTableConfig_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Supp State [1] - Ready => [TRAP_CODE= 103] | [2] - Forced Unauthorized => [TRAP_CODE= 104] | [3] - Forced Authorized => [TRAP_CODE= 105]
        /// </summary>
        internal static string PortAuthTrapTableConfig_SuppState {
            get {
                return ResourceManager.GetString("PortAuthTrapTableConfig_SuppState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica se a auto negociação foi feita. [TRAP_CODE= 9]..
        /// </summary>
        internal static string PortBaseStatus_AnDone {
            get {
                return ResourceManager.GetString("PortBaseStatus_AnDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica o status do link para essa porta. [TRAP_CODE= 8]..
        /// </summary>
        internal static string PortBaseStatus_Link {
            get {
                return ResourceManager.GetString("PortBaseStatus_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica se o Mdi está ativado para essa porta. [TRAP_CODE= 10].
        /// </summary>
        internal static string PortBaseStatus_Mdi {
            get {
                return ResourceManager.GetString("PortBaseStatus_Mdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica se MdiX está ativado para essa porta. [TRAP_CODE= 11].
        /// </summary>
        internal static string PortBaseStatus_MdiMdiX {
            get {
                return ResourceManager.GetString("PortBaseStatus_MdiMdiX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica se existe módulo óptico instalado na porta. [TRAP_CODE= 20]..
        /// </summary>
        internal static string PortBaseStatus_SfpModule {
            get {
                return ResourceManager.GetString("PortBaseStatus_SfpModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indica a velocidade da porta. [TRAP_CODE= 3]..
        /// </summary>
        internal static string PortBaseStatus_Speed {
            get {
                return ResourceManager.GetString("PortBaseStatus_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TBbConfig_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o AutoMDI/MDIX para essa porta..
        /// </summary>
        internal static string PortControl1000TBbConfig_AutoMdi {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_AutoMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TBbConfig_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Force Tipo de cabo para a porta quando o Mdi estiver habilitado..
        /// </summary>
        internal static string PortControl1000TBbConfig_ForcedMdi {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_ForcedMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TBbConfig_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TBbConfig_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TBbConfig_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfig_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o AutoMDI/MDIX para essa porta..
        /// </summary>
        internal static string PortControl1000TConfig_AutoMdi {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_AutoMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TConfig_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Force Tipo de cabo para a porta quando o Mdi estiver habilitado..
        /// </summary>
        internal static string PortControl1000TConfig_ForcedMdi {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_ForcedMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TConfig_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TConfig_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TConfig_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TConfigV2_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TConfigV2_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TConfigV2_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Configura a cenfigurção de MDI/MDIX da porta..
        /// </summary>
        internal static string PortControl1000TConfigV2_Mdi {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_Mdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TConfigV2_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TConfigV2_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TJumboConfig_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o AutoMDI/MDIX para essa porta..
        /// </summary>
        internal static string PortControl1000TJumboConfig_AutoMdi {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_AutoMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TJumboConfig_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Force Tipo de cabo para a porta quando o Mdi estiver habilitado..
        /// </summary>
        internal static string PortControl1000TJumboConfig_ForcedMdi {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_ForcedMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TJumboConfig_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TJumboConfig_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TJumboConfig_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfig_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfig_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfig_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfig_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o AutoMDI/MDIX para essa porta..
        /// </summary>
        internal static string PortControl1000TSfpConfig_AutoMdi {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_AutoMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TSfpConfig_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Force Tipo de cabo para a porta quando o Mdi estiver habilitado..
        /// </summary>
        internal static string PortControl1000TSfpConfig_ForcedMdi {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_ForcedMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TSfpConfig_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TSfpConfig_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfig_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_AutoNeg {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mantém a porta em estado de PowerDown..
        /// </summary>
        internal static string PortControl1000TSfpConfigV2_PowerDown {
            get {
                return ResourceManager.GetString("PortControl1000TSfpConfigV2_PowerDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise1000Fdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise1000Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 1000baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise1000Hdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise1000Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise100Fdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise100Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 100baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise100Hdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise100Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/FDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise10Fdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise10Fdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o modo 10baseT/HDX durante o processo de auto-negociação..
        /// </summary>
        internal static string PortControlBaseConfig_Advertise10Hdx {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Advertise10Hdx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o AutoMDI/MDIX para essa porta..
        /// </summary>
        internal static string PortControlBaseConfig_AutoMdi {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_AutoMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita a auto negociação da porta 3 para 9 para PHY porta 4 para 10. Se auto negociação estiver desativada, configurar forcedSpeed e forcedDpx. O padão é [1] HABILITADO..
        /// </summary>
        internal static string PortControlBaseConfig_AutoNeg {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_AutoNeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Force Tipo de cabo para a porta quando o Mdi estiver habilitado..
        /// </summary>
        internal static string PortControlBaseConfig_ForcedMdi {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_ForcedMdi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Antes do processo de auto negociação, força a taxa da porta para velocity e full ou half duplex..
        /// </summary>
        internal static string PortControlBaseConfig_ForcedSpeed {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_ForcedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Habilita/desabilita o Jumbo Frame para essa porta..
        /// </summary>
        internal static string PortControlBaseConfig_Jumbo {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Jumbo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Configura a cenfigurção de MDI/MDIX da porta..
        /// </summary>
        internal static string PortControlBaseConfig_Mdi {
            get {
                return ResourceManager.GetString("PortControlBaseConfig_Mdi", resourceCulture);
            }
        }
    }
}
