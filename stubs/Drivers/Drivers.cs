// Stand-in for the instrument drivers, which ship with the instruments.
using System;
using DeviceDriverLib;

namespace Drivers
{
   public class RotorGene6000 : DeviceModel
   {
      public override string Name { get { return "Rotor-Gene 6000"; } }

      public override void Dispose() { Console.WriteLine(Name + " released"); }
   }

   public class Cfx96 : DeviceModel
   {
      public override string Name { get { return "Bio-Rad CFX 96"; } }

      public override void Dispose() { Console.WriteLine(Name + " released"); }
   }
}
