using System;

namespace DeviceDriverLib
{
   /// <summary>
   /// Драйвер прибора
   /// </summary>
   public abstract class DeviceModel : IDisposable
   {
      /// <summary>
      /// Название прибора
      /// </summary>
      public abstract string Name { get; }

      /// <summary>
      /// Освободить драйвер
      /// </summary>
      public abstract void Dispose();
   }
}
