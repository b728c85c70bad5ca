namespace BrileNo
{
  public interface IADVCMDTU
  {
    #region Properties

    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CADVCMDTU advcmdtu);

    #endregion
  }

  public interface IADVCMDTUCmd
  {
    #region Properties

    CADVCMDTU ADVCMDTU { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CADVCMDTUCmd advcmdtucmd);

    #endregion
  }

  public interface IAUTHENTICATION
  {
    #region Properties

    decimal AUTHENTICATION_MSGL { get; set; }
    string AUTHENTICATION_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CAUTHENTICATION authentication);

    #endregion
  }

  public interface IAUTHENTICATIONCmd
  {
    #region Properties

    CAUTHENTICATION AUTHENTICATION { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CAUTHENTICATIONCmd authenticationcmd);

    #endregion
  }

  public interface IBCEP
  {
    #region Properties

    decimal BCEP_BXN { get; set; }
    decimal BCEP_EPT { get; set; }
    decimal BCEP_EPN { get; set; }
    decimal BCEP_BN { get; set; }
    decimal BCEP_PN { get; set; }
    decimal BCEP_PV { get; set; }
    decimal BCEP_MSGL { get; set; }
    string BCEP_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBCEP bcep);

    #endregion
  }

  public interface IBCEPCmd
  {
    #region Properties

    CBCEP BCEP { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CBCEPCmd bcepcmd);

    #endregion
  }

  public interface IBOX
  {
    #region Properties

    decimal BOX_BXN { get; set; }
    decimal BOX_BN { get; set; }
    decimal BOX_PN { get; set; }
    decimal BOX_MSGL { get; set; }
    string BOX_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBOX box);

    #endregion
  }

  public interface IBOXCmd
  {
    #region Properties

    CBOX BOX { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CBOXCmd boxcmd);

    #endregion
  }

  public interface IBXCF
  {
    #region Properties

    decimal BXCF_MSGL { get; set; }
    string BXCF_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBXCF bxcf);

    #endregion
  }

  public interface IBXCFCmd
  {
    #region Properties

    CBXCF BXCF { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CBXCFCmd bxcfcmd);

    #endregion
  }

  public interface IBoxDev
  {
    #region Properties

    uint ID { get; set; }
    CBoxDevLEVEL BoxDevLEVEL { get; set; }
    CBoxDevBOARD BoxDevBOARD { get; set; }
    CBoxDevCLOCK BoxDevCLOCK { get; set; }
    CBoxDevLOCATION BoxDevLOCATION { get; set; }
    CBoxDevSERIAL_PORT BoxDevSERIAL_PORT { get; set; }
    CBoxDevETHERNET_PORT BoxDevETHERNET_PORT { get; set; }
    CBoxDevREDUNDANCY BoxDevREDUNDANCY { get; set; }
    CBoxDevBOXRECOVERY BoxDevBOXRECOVERY { get; set; }
    CBoxDevSMTP BoxDevSMTP { get; set; }
    CBoxDevCREDENTIALS BoxDevCREDENTIALS { get; set; }
    CBoxDevDANTE_MAIN BoxDevDANTE_MAIN { get; set; }
    CBoxDevDANTE_EXP BoxDevDANTE_EXP { get; set; }
    CBoxDevTEST BoxDevTEST { get; set; }
    CBoxDevREDUNDANT_ETHERNET_PORT BoxDevREDUNDANT_ETHERNET_PORT { get; set; }
    CBoxDevRESPONSE BoxDevRESPONSE { get; set; }
    CBoxDevLOCATE_BUTTON BoxDevLOCATE_BUTTON { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDev boxdev);

    #endregion
  }

  public interface IBoxDevBOARD
  {
    #region Properties

    string BOARD_IP_ADDRESS { get; set; }
    string BOARD_MODEL_TYPE { get; set; }
    string BOARD_SERIAL_NUMBER { get; set; }
    string BOARD_MAC_ADDRESS { get; set; }
    byte BOARD_DID_NUMBER { get; set; }
    string BOARD_DEVICE_NAME { get; set; }
    ushort BOARD_EXP_CARD_TYPE { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevBOARD boxdevboard);

    #endregion
  }

  public interface IBoxDevBOXRECOVERY
  {
    #region Properties

    byte BOXRECOVERY_MODE { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevBOXRECOVERY boxdevboxrecovery);

    #endregion
  }

  public interface IBoxDevCLOCK
  {
    #region Properties

    string CLOCK_DATE { get; set; }
    string CLOCK_TIME { get; set; }
    string CLOCK_ALL { get; set; }
    string CLOCK_TIME_ZONE { get; set; }
    byte CLOCK_DAYLIGHT_SAVING { get; set; }
    string CLOCK_NTP_IP { get; set; }
    string CLOCK_NTP_NAME { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevCLOCK boxdevclock);

    #endregion
  }

  public interface IBoxDevCREDENTIALS
  {
    #region Properties

    string CREDENTIALS_USERNAME { get; set; }
    string CREDENTIALS_PASSWORD { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevCREDENTIALS boxdevcredentials);

    #endregion
  }

  public interface IBoxDevDANTE_EXP
  {
    #region Properties

    string DANTE_EXP_MAC_ADDRESS1 { get; set; }
    string DANTE_EXP_MAC_ADDRESS2 { get; set; }
    string DANTE_EXP_IP_ADDRESS1 { get; set; }
    string DANTE_EXP_IP_ADDRESS2 { get; set; }
    string DANTE_EXP_LINK_STATUS1 { get; set; }
    string DANTE_EXP_LINK_STATUS2 { get; set; }
    string DANTE_EXP_BDNAME1 { get; set; }
    string DANTE_EXP_BDNAME2 { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevDANTE_EXP boxdevdante_exp);

    #endregion
  }

  public interface IBoxDevDANTE_MAIN
  {
    #region Properties

    string DANTE_MAIN_MAC_ADDRESS1 { get; set; }
    string DANTE_MAIN_MAC_ADDRESS2 { get; set; }
    string DANTE_MAIN_IP_ADDRESS1 { get; set; }
    string DANTE_MAIN_IP_ADDRESS2 { get; set; }
    string DANTE_MAIN_LINK_STATUS1 { get; set; }
    string DANTE_MAIN_LINK_STATUS2 { get; set; }
    string DANTE_MAIN_BDNAME1 { get; set; }
    string DANTE_MAIN_BDNAME2 { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevDANTE_MAIN boxdevdante_main);

    #endregion
  }

  public interface IBoxDevETHERNET_PORT
  {
    #region Properties

    byte ETHERNET_PORT_DHCP_ENABLE { get; set; }
    string ETHERNET_PORT_STATIC_IP { get; set; }
    string ETHERNET_PORT_SUBNET_MASK { get; set; }
    string ETHERNET_PORT_GATEWAY_IP { get; set; }
    string ETHERNET_PORT_DNS_IP { get; set; }
    string ETHERNET_PORT_ALT_DNS_IP { get; set; }
    string ETHERNET_PORT_DOMAIN_NAME { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevETHERNET_PORT boxdevethernet_port);

    #endregion
  }

  public interface IBoxDevLEVEL
  {
    #region Properties

    byte LEVEL_MUTEOP { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevLEVEL boxdevlevel);

    #endregion
  }

  public interface IBoxDevLOCATE_BUTTON
  {
    #region Properties

    byte LOCATE_BUTTON_HOLD_TIME { get; set; }
    byte LOCATE_BUTTON_BLINKS { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevLOCATE_BUTTON boxdevlocate_button);

    #endregion
  }

  public interface IBoxDevLOCATION
  {
    #region Properties

    string LOCATION_COUNTRY { get; set; }
    string LOCATION_STATE { get; set; }
    string LOCATION_CITY { get; set; }
    string LOCATION_COMPANY { get; set; }
    string LOCATION_BUILDING { get; set; }
    string LOCATION_ROOM { get; set; }
    string LOCATION_REGION { get; set; }
    string LOCATION_SITE_NAME { get; set; }
    string LOCATION_DISCOVERY_ID { get; set; }
    string LOCATION_VIRTUAL_DID { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevLOCATION boxdevlocation);

    #endregion
  }

  public interface IBoxDevREDUNDANCY
  {
    #region Properties

    byte REDUNDANCY_MODE { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevREDUNDANCY boxdevredundancy);

    #endregion
  }

  public interface IBoxDevREDUNDANT_ETHERNET_PORT
  {
    #region Properties

    byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE { get; set; }
    string REDUNDANT_ETHERNET_PORT_STATIC_IP { get; set; }
    string REDUNDANT_ETHERNET_PORT_SUBNET_MASK { get; set; }
    string REDUNDANT_ETHERNET_PORT_GATEWAY_IP { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevREDUNDANT_ETHERNET_PORT boxdevredundant_ethernet_port);

    #endregion
  }

  public interface IBoxDevRESPONSE
  {
    #region Properties

    string RESPONSE_MASK { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevRESPONSE boxdevresponse);

    #endregion
  }

  public interface IBoxDevSERIAL_PORT
  {
    #region Properties

    uint SERIAL_PORT_BAUD_RATE { get; set; }
    byte SERIAL_PORT_DATA_BITS { get; set; }
    byte SERIAL_PORT_STOP_BITS { get; set; }
    byte SERIAL_PORT_PARITY { get; set; }
    byte SERIAL_PORT_FLOW_CONTROL { get; set; }
    byte SERIAL_PORT_ECHO { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevSERIAL_PORT boxdevserial_port);

    #endregion
  }

  public interface IBoxDevSMTP
  {
    #region Properties

    string SMTP_EMAIL_GROUP { get; set; }
    string SMTP_EMAIL_ROUTING { get; set; }
    byte SMTP_ENABLE { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevSMTP boxdevsmtp);

    #endregion
  }

  public interface IBoxDevTEST
  {
    #region Properties

    string TEST_FAILOVER { get; set; }
    string TEST_SYSTEM { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CBoxDevTEST boxdevtest);

    #endregion
  }

  public interface ICLRMATRIX
  {
    #region Properties

    decimal CLRMATRIX_MSGL { get; set; }
    string CLRMATRIX_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CCLRMATRIX clrmatrix);

    #endregion
  }

  public interface ICLRMATRIXCmd
  {
    #region Properties

    CCLRMATRIX CLRMATRIX { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CCLRMATRIXCmd clrmatrixcmd);

    #endregion
  }

  public interface IDEFAULTCMD
  {
    #region Properties

    decimal DEFAULTCMD_BXN { get; set; }
    decimal DEFAULTCMD_MSGL { get; set; }
    string DEFAULTCMD_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDEFAULTCMD defaultcmd);

    #endregion
  }

  public interface IDEFAULTCMDCmd
  {
    #region Properties

    CDEFAULTCMD DEFAULTCMD { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CDEFAULTCMDCmd defaultcmdcmd);

    #endregion
  }

  public interface IDELFILE
  {
    #region Properties

    decimal DELFILE_BXN { get; set; }
    decimal DELFILE_FT { get; set; }
    decimal DELFILE_MSGL { get; set; }
    string DELFILE_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDELFILE delfile);

    #endregion
  }

  public interface IDELFILECmd
  {
    #region Properties

    CDELFILE DELFILE { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CDELFILECmd delfilecmd);

    #endregion
  }

  public interface IDISCOVERY
  {
    #region Properties

    decimal DISCOVERY_PA { get; set; }
    string DISCOVERY_ST { get; set; }
    decimal DISCOVERY_VDID { get; set; }
    decimal DISCOVERY_MSGL { get; set; }
    string DISCOVERY_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDISCOVERY discovery);

    #endregion
  }

  public interface IDISCOVERYCmd
  {
    #region Properties

    CDISCOVERY DISCOVERY { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CDISCOVERYCmd discoverycmd);

    #endregion
  }

  public interface IDNLOAD
  {
    #region Properties

    decimal DNLOAD_BXN { get; set; }
    decimal DNLOAD_FT { get; set; }
    decimal DNLOAD_MSGL { get; set; }
    string DNLOAD_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDNLOAD dnload);

    #endregion
  }

  public interface IDNLOADCmd
  {
    #region Properties

    CDNLOAD DNLOAD { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CDNLOADCmd dnloadcmd);

    #endregion
  }

  public interface IDante
  {
    #region Properties

    uint ID { get; set; }
    CDanteLEVEL DanteLEVEL { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDante dante);

    #endregion
  }

  public interface IDanteLEVEL
  {
    #region Properties

    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDanteLEVEL dantelevel);

    #endregion
  }

  public interface IDevice
  {
    #region Properties

    uint ObjectID { get; set; }
    CLocationID LocationID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CDevice device);

    #endregion
  }

  public interface IEP
  {
    #region Properties

    decimal EP_EPT { get; set; }
    decimal EP_EPN { get; set; }
    decimal EP_BN { get; set; }
    decimal EP_PN { get; set; }
    decimal EP_PV { get; set; }
    decimal EP_MSGL { get; set; }
    string EP_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CEP ep);

    #endregion
  }

  public interface IEPCF
  {
    #region Properties

    decimal EPCF_MSGL { get; set; }
    string EPCF_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CEPCF epcf);

    #endregion
  }

  public interface IEPCFCmd
  {
    #region Properties

    CEPCF EPCF { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CEPCFCmd epcfcmd);

    #endregion
  }

  public interface IEPCmd
  {
    #region Properties

    CEP EP { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CEPCmd epcmd);

    #endregion
  }

  public interface IEPR
  {
    #region Properties

    decimal EPR_EPT { get; set; }
    decimal EPR_EPN { get; set; }
    decimal EPR_BN { get; set; }
    decimal EPR_PN { get; set; }
    decimal EPR_PV { get; set; }
    decimal EPR_MSGL { get; set; }
    string EPR_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CEPR epr);

    #endregion
  }

  public interface IEPRCmd
  {
    #region Properties

    CEPR EPR { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CEPRCmd eprcmd);

    #endregion
  }

  public interface IFACTORYDEFAULT
  {
    #region Properties

    decimal FACTORYDEFAULT_BXN { get; set; }
    decimal FACTORYDEFAULT_MSGL { get; set; }
    string FACTORYDEFAULT_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CFACTORYDEFAULT factorydefault);

    #endregion
  }

  public interface IFACTORYDEFAULTCmd
  {
    #region Properties

    CFACTORYDEFAULT FACTORYDEFAULT { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CFACTORYDEFAULTCmd factorydefaultcmd);

    #endregion
  }

  public interface IFILTER
  {
    #region Properties

    decimal FILTER_EPT { get; set; }
    decimal FILTER_EPN { get; set; }
    decimal FILTER_FN { get; set; }
    decimal FILTER_MSGL { get; set; }
    string FILTER_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CFILTER filter);

    #endregion
  }

  public interface IFILTERCmd
  {
    #region Properties

    CFILTER FILTER { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CFILTERCmd filtercmd);

    #endregion
  }

  public interface IGP
  {
    #region Properties

    decimal GP_EN { get; set; }
    decimal GP_MSGL { get; set; }
    string GP_MSG { get; set; }
    uint ID { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    bool GetPayloadData(out C1Packet.SPayload payload);

    bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

    void SetValues(CGP gp);

    #endregion
  }

  public interface IGPCmd
  {
    #region Properties

    CGP GP { get; set; }

    #endregion

    #region Methods

    bool IsValid();

    void SetDefaultValues();

    bool Equals(object other);

    int GetHashCode();

    C1Packet.SPacket GetPacketData();

    bool SetPacketData(C1Packet.SPacket packet);

    void SetValues(CGPCmd gpcmd);

    #endregion
  }
}
