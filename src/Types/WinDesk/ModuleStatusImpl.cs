/*
 * Defines serializable snapshots of a module's status and of its attached USB devices, exposed
 * through read-only interfaces. ModuleStatusImpl holds the bay index, the detailed state, the
 * error code, a message and several flags, plus a list of IModuleUsbDetails entries. Both concrete
 * classes set their values in their constructors and have only private setters. The data contract
 * and known-type attributes let the data contract serializer carry these objects, resolving
 * interface-typed members to the internal implementation classes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Brimeto.Empower.Common
{
  /// <summary>
  /// Declaring the known type lets a service that uses IModuleStatus resolve the interface-typed
  /// UsbDetails elements to ModuleUsbDetailsImpl.
  /// </summary>
  [ServiceKnownType (typeof(ModuleUsbDetailsImpl))]
  [ServiceContract (Namespace = "https://empower.brimeto.example")]
  public interface IModuleStatus
  {
    List<IModuleUsbDetails> UsbDetails { get; }
    UInt32 ModuleBayIndex { get; }
    ModuleStatus.DetailedState DetailedState { get; }
    ModuleStatus.ErrorCode ErrorCode { get; }
    string StateMessage { get; }
    bool Ready { get; }
    bool Authorized { get; }
    bool VbusEnabled { get; }
    bool InErrorState { get; }
  };

  /// <summary>
  /// UsbDetails is declared as List&lt;IModuleUsbDetails&gt;, so without the ModuleUsbDetailsImpl
  /// known type the serializer could not map those elements to a concrete class.
  /// </summary>
  [DataContract (Namespace = "https://empower.brimeto.example")]
  [KnownType (typeof(ModuleStatusImpl))]
  [KnownType (typeof(ModuleUsbDetailsImpl))]
  internal class ModuleStatusImpl : IModuleStatus
  {
    /// <summary>
    /// Stores each argument as given. The usbDetails list is kept by reference rather than copied,
    /// so later changes made by the caller show through UsbDetails.
    /// </summary>
    public ModuleStatusImpl (List<IModuleUsbDetails> usbDetails, UInt32 moduleBayIndex, ModuleStatus.DetailedState state, ModuleStatus.ErrorCode errorCode,
                             string stateMessage, bool ready, bool authorized, bool vbusEnabled, bool inErrorState)
    {
      ModuleBayIndex = moduleBayIndex;
      UsbDetails = usbDetails;
      DetailedState = state;
      ErrorCode = errorCode;
      StateMessage = stateMessage;
      Ready = ready;
      Authorized = authorized;
      VbusEnabled = vbusEnabled;
      InErrorState = inErrorState;
    }
    /// <summary>
    /// The private setters limit assignment to the constructor, while the data contract serializer
    /// can still populate them during deserialization, which does not run constructors.
    /// </summary>
    [DataMember]
    public ModuleStatus.DetailedState DetailedState { get; private set; }
    [DataMember]
    public UInt32 ModuleBayIndex { get; private set; }
    [DataMember]
    public List<IModuleUsbDetails> UsbDetails { get; private set; }
    [DataMember]
    public ModuleStatus.ErrorCode ErrorCode { get; private set;}
    [DataMember]
    public string StateMessage { get; private set;}
    [DataMember]
    public bool Ready { get; private set;}
    [DataMember]
    public bool Authorized { get; private set; }
    [DataMember]
    public bool VbusEnabled { get; private set; }
    [DataMember]
    public bool InErrorState { get; private set; }
  };

  [ServiceContract (Namespace = "https://empower.brimeto.example")]
  public interface IModuleUsbDetails
  {
    string Manufacturer { get; }
    string Model { get; }
    UInt32 VendorID { get; }
    UInt32 ProductID { get; }
    string SerialNumber { get; }
    string DeviceInstanceID { get; }
  };

  [DataContract (Namespace = "https://empower.brimeto.example")]
  internal class ModuleUsbDetailsImpl : IModuleUsbDetails
  {
    public ModuleUsbDetailsImpl (string manufacturer, string model, UInt32 vendorID, UInt32 productID, string serialNumber, string deviceInstanceID)
    {
      Manufacturer = manufacturer;
      Model = model;
      VendorID = vendorID;
      ProductID = productID;
      SerialNumber = serialNumber;
      DeviceInstanceID = deviceInstanceID;
    }
    [DataMember]
    public string SerialNumber { get; private set; }
    [DataMember]
    public string Manufacturer { get; private set; }
    [DataMember]
    public string Model { get; private set; }
    [DataMember]
    public UInt32 ProductID { get; private set; }
    [DataMember]
    public string Vendor { get; private set; }
    [DataMember]
    public UInt32 VendorID { get; private set; }
    [DataMember]
    public string DeviceInstanceID { get; private set; }
  };

}
