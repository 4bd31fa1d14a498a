/*
 * Checks the shared static state of DeviceModelManager: the driver list is cached across reads,
 * switching PathToDrivers reloads from the new folder, lookups go by display name, and drivers are
 * released once. Because the tests share this state, each one leaves the default folder in place.
 */
using System;
using System.IO;
using DeviceManager;
using Xunit;

namespace Tests
{
   public class DeviceModelManagerTests
   {
      [Fact]
      public void DeviceModelsLoadsDriversOnce()
      {
         var models = DeviceModelManager.DeviceModels;
         Assert.Equal(2, models.Count);
         // Getting the same instance on a second read shows the list is cached rather than
         // rebuilt.
         Assert.Same(models[0], DeviceModelManager.DeviceModels[0]);
      }

      [Fact]
      public void PathToDriversSwitchesFolder()
      {
         DeviceModelManager.PathToDrivers = Directory.CreateTempSubdirectory().FullName;
         Assert.Empty(DeviceModelManager.DeviceModels);
         // Restores the default folder so later tests see both drivers again.
         DeviceModelManager.PathToDrivers = "DeviceDrivers";
         Assert.Equal(2, DeviceModelManager.DeviceModels.Count);
      }

      [Fact]
      public void GetDeviceModelFindsByName()
      {
         Assert.Equal("Cfx96", DeviceModelManager.GetDeviceModel("Bio-Rad CFX 96").GetType().Name);
         Assert.Null(DeviceModelManager.GetDeviceModel(""));
         Assert.Null(DeviceModelManager.GetDeviceModel("Bio-Rad iQ5"));
      }

      [Fact]
      public void DisposeDriversReleasesLoadedDrivers()
      {
         var output = new StringWriter();
         Console.SetOut(output);
         // Reading the list makes sure the drivers are loaded before they are disposed.
         _ = DeviceModelManager.DeviceModels;
         DeviceModelManager.DisposeDrivers();
         Assert.Contains("Rotor-Gene 6000 released", output.ToString());
         Assert.Contains("Bio-Rad CFX 96 released", output.ToString());
         output.GetStringBuilder().Clear();
         DeviceModelManager.DisposeDrivers();
         // A second disposal, with nothing loaded, is expected to write nothing.
         Assert.Empty(output.ToString());
      }
   }
}
