/*
 * xUnit tests. One round-trips a status with two USB device records through DataContractSerializer
 * and checks the XML root's namespace and every recovered field. The other checks that a thrown
 * ModuleManagerException keeps its type and message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Xunit;

namespace Brimeto.Empower.Common
{
  public class ModuleStatusTests
  {
    [Fact]
    public void StatusWithUsbDetailsCrossesTheServiceBoundary ()
    {
      var usbDetails = new List<IModuleUsbDetails>
      {
        new ModuleUsbDetailsImpl ("Acme", "Camera", 0x1234, 0x5678, "SN-1", @"USB\1"),
        new ModuleUsbDetailsImpl ("Globex", "Storage", 0x9ABC, 0xDEF0, "SN-2", @"USB\2")
      };
      var serializer = new DataContractSerializer (typeof(ModuleStatusImpl));
      var stream = new MemoryStream ();
      serializer.WriteObject (stream, new ModuleStatusImpl (usbDetails, 3, ModuleStatus.DetailedState.OnSuspend, ModuleStatus.ErrorCode.AgentReleased,
                                                            "Suspended", true, false, true, false));
      stream.Position = 0;
      // Checks the XML namespace carried on the serialized root element.
      Assert.Equal ("https://empower.brimeto.example", XDocument.Load (stream).Root.Name.NamespaceName);
      // XDocument.Load read to the end of the stream, so it is rewound again before deserializing.
      stream.Position = 0;
      var status = (IModuleStatus)serializer.ReadObject (stream);
      // One tuple compares all scalar fields; 3u matches the unsigned bay index, and the booleans
      // follow the constructor's last four arguments: Ready, Authorized, VbusEnabled,
      // InErrorState.
      Assert.Equal ((3u, ModuleStatus.DetailedState.OnSuspend, ModuleStatus.ErrorCode.AgentReleased, "Suspended", true, false, true, false),
                    (status.ModuleBayIndex, status.DetailedState, status.ErrorCode, status.StateMessage, status.Ready, status.Authorized, status.VbusEnabled, status.InErrorState));
      // Compares device records in order, so deserialization must keep the input list's order.
      Assert.Equal (new[] { ("Acme", "Camera", 0x1234u, 0x5678u, "SN-1", @"USB\1"), ("Globex", "Storage", 0x9ABCu, 0xDEF0u, "SN-2", @"USB\2") },
                    status.UsbDetails.Select (d => (d.Manufacturer, d.Model, d.VendorID, d.ProductID, d.SerialNumber, d.DeviceInstanceID)));
    }

    [Fact]
    public void ModuleManagerExceptionCarriesItsMessage ()
    {
      try
      {
        throw new ModuleManagerException ("Bay 3 over current");
      }
      catch (Exception e)
      {
        Assert.IsType<ModuleManagerException> (e);
        Assert.Equal ("Bay 3 over current", e.Message);
      }
    }
  }
}
