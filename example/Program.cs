/*
 * Lists the loaded device model names, looks one model up, reports whether it was found, then
 * releases the drivers.
 */
using System;
using DeviceManager;

namespace Example
{
   class Program
   {
      static void Main(string[] args)
      {
         foreach (var model in DeviceModelManager.DeviceModels)
         {
            Console.WriteLine(model.Name);
         }
         // Joining the arguments with spaces lets an unquoted multi-word name arrive as one lookup
         // string.
         var found = DeviceModelManager.GetDeviceModel(string.Join(" ", args));
         Console.WriteLine(found == null ? "not found" : "found " + found.GetType().Name);
         DeviceModelManager.DisposeDrivers();
      }
   }
}
