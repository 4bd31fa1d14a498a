/*
 * Instantiates each concrete type assignable to T whose short name is listed, taken from the .dll
 * files of a folder, and returns the instances filtered by type. The names are fixed at
 * construction, and every Load call appends to the same list, so loading twice duplicates
 * instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Utilities.Utils
{
   /// <summary>
   /// Загрузчик типов из сборок
   /// </summary>
   public class TypeLoader<T>
   {
      private readonly string[] typeNames;
      private readonly List<T> instances = new List<T>();

      /// <summary>
      /// Имена загружаемых типов
      /// </summary>
      public TypeLoader(string[] typeNames)
      {
         this.typeNames = typeNames;
      }

      /// <summary>
      /// Создать экземпляры типов из сборок папки
      /// </summary>
      public void Load(string path, bool searchSubfolders)
      {
         var option = searchSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
         foreach (var file in Directory.GetFiles(path, "*.dll", option))
         {
            foreach (var type in Assembly.LoadFrom(file).GetTypes())
            {
               // Type.Name carries no namespace, so equally named types in different assemblies
               // both match.
               if (!type.IsAbstract && typeof(T).IsAssignableFrom(type) && typeNames.Contains(type.Name))
               {
                  // The type needs a parameterless constructor, or this throws and the rest of
                  // Load is skipped.
                  instances.Add((T)Activator.CreateInstance(type));
               }
            }
         }
      }

      /// <summary>
      /// Загруженные экземпляры типа
      /// </summary>
      public List<TType> GetAllTypes<TType>()
      {
         return instances.OfType<TType>().ToList();
      }
   }
}
