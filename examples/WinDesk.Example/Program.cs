/*
 * Serializes a module status holding two USB device records to XML with DataContractSerializer,
 * prints the XML, then reads it back and prints the recovered bay, state, error and device fields.
 * It then builds a status in an error state and turns its InErrorState flag into a
 * ModuleManagerException, which is caught and reported locally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Brimeto.Empower.Common
{
  public class Program
  {
    public static void Main ()
    {
      var usbDetails = new List<IModuleUsbDetails>
      {
        new ModuleUsbDetailsImpl ("Brimeto", "Empower Camera", 0xB123, 0x0001, "CAM-0001", @"USB\VID_B123&PID_0001\CAM-0001"),
        new ModuleUsbDetailsImpl ("Brimeto", "Empower Storage", 0xB123, 0x0002, "STO-0002", @"USB\VID_B123&PID_0002\STO-0002")
      };
      // Built for the concrete ModuleStatusImpl type, so ReadObject returns that type, which is
      // then used through IModuleStatus.
      var serializer = new DataContractSerializer (typeof(ModuleStatusImpl));
      var stream = new MemoryStream ();
      serializer.WriteObject (stream, new ModuleStatusImpl (usbDetails, 2, ModuleStatus.DetailedState.On, ModuleStatus.ErrorCode.None,
                                                            "Module ready", true, true, true, false));
      Console.WriteLine (Encoding.UTF8.GetString (stream.ToArray ()));
      // WriteObject left the position at the end of the stream, so without this rewind ReadObject
      // would find no data.
      stream.Position = 0;
      var status = (IModuleStatus)serializer.ReadObject (stream);
      Console.WriteLine ($"Bay {status.ModuleBayIndex}: {status.DetailedState}, error {status.ErrorCode}, \"{status.StateMessage}\"");
      foreach (IModuleUsbDetails device in status.UsbDetails)
      {
        // The X4 format prints each ID as four uppercase hex digits, e.g. 0xB123 as B123.
        Console.WriteLine ($"  {device.Manufacturer} {device.Model} {device.VendorID:X4}:{device.ProductID:X4} {device.SerialNumber}");
      }
      IModuleStatus failed = new ModuleStatusImpl (usbDetails, 2, ModuleStatus.DetailedState.OffError, ModuleStatus.ErrorCode.ModuleOverCurrentCondition,
                                                   "Module over current", false, true, false, true);
      try
      {
        if (failed.InErrorState)
        {
          throw new ModuleManagerException (failed.StateMessage);
        }
      }
      catch (ModuleManagerException e)
      {
        Console.WriteLine ($"Module manager failure: {e.Message}");
      }
    }
  }
}
