/*
 * Keeps a process-wide, lazily built list of device model drivers loaded from a folder under the
 * application base directory, passing the values of the name table to the loader. Setting the
 * folder path or disposing the drivers drops the cached loader, so the next read of the list loads
 * the drivers again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeviceDriverLib;
using Utilities.Utils;

namespace DeviceManager
{
   public class DeviceModelManager
   {
      protected static string pathToDrivers = "DeviceDrivers";

      /// <summary>
      /// Keys are display names; values are the short names handed to the type loader.
      /// </summary>
      public static readonly Dictionary<string, string> DeviceTypeDefinitions = new Dictionary<string, string>()
      {
         {"Rotor-Gene 6000", "RotorGene6000"},
         {"Bio-Rad iQ5", "BioRadIQ5"},
         {"Bio-Rad CFX 96", "Cfx96"},
         {"ДНК-Технология ДТ-96", "DT96"},
         {"Line-Gene 9600", "LineGene9600"},
         {"QuantStudio 5", "QuantStudio5" }
      };

      private static TypeLoader<DeviceModel> deviceModels;

      /// <summary>
      /// Путь к драйверам
      /// </summary>
      public static string PathToDrivers
      {
         get
         {
            return pathToDrivers;
         }
         set
         {
            pathToDrivers = value;
            // Clearing the cache makes the next DeviceModels read load from the new folder.
            deviceModels = null;
         }
      }

      /// <summary>
      /// Доступные драйверы
      /// </summary>
      public static List<DeviceModel> DeviceModels
      {
         get
         {
            if (deviceModels == null)
            {
               deviceModels = new TypeLoader<DeviceModel>
                   (DeviceModelManager.DeviceTypeDefinitions.Select(o=>o.Value).ToArray());
               var pathToDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pathToDrivers);
               deviceModels.Load(pathToDll, false);
            }
            return deviceModels.GetAllTypes<DeviceModel>();
         }
      }


      /// <summary>
      /// Найти драйвер по имени
      /// </summary>
      public static DeviceModel GetDeviceModel(string name)
      {
         if (string.IsNullOrEmpty(name))
         {
            return null;
         }
         // The match is exact and case-sensitive; null is returned when no driver has that name.
         return DeviceModels.FirstOrDefault(o => o.Name.Equals(name));
      }

      /// <summary>
      /// Выгрузить драйвера
      /// </summary>
      public static void DisposeDrivers()
      {
         if (deviceModels != null)
         {
            foreach (IDisposable driver in DeviceModels)
            {
               if (driver != null)
               {
                  // Exceptions are swallowed so one failing driver does not stop the rest from
                  // being disposed.
                  try { driver.Dispose(); }
                  catch (Exception) { }
               }
            }
            deviceModels = null;
         }
      }

   }
}
