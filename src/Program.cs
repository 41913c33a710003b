/*
 * Fills a StringList with eleven names, prints them in enumeration order, sorts the list in place,
 * prints them again, and then waits for a key press.
 */
using System;

namespace Enumerable
{
   class Program
   {
      static void Main(string[] args)
      {
         var names = new StringList();
         string[] nameStrings = 
         {
            "Adam",
            "Benny",
            "Casper",
            "Ditte",
            "Martin",
            "Thomas",
            "Oscar",
            "Matilde",
            "Ida",
            "Ulla",
            "Peter",
         };
         foreach (var ns in nameStrings)
            names.Add(ns);
         // Add puts each name at the front, so this first listing runs from Peter back to Adam.
         Console.WriteLine("Unsorted:");
         foreach (string s in names)
            Console.WriteLine(s);

         Console.WriteLine("Sorted:");
         names.Sort();
         foreach (string s in names)
            Console.WriteLine(s);
         Console.ReadKey();
      }
   }
}
